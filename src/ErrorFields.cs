/*
 * Gives each outcome of a points-bank call one constant string whose leading number is the status
 * code the tests compare against. The first digit groups the codes: 1xxx for a request the bank
 * processed, 2xxx for a problem with the account, the data or the payment, and 3xxx for a bank
 * that failed, could not be reached or gave an unknown error.
 */
namespace MELNEVEX
{
    /// <summary>
    /// The statuses this provider reports, each as "code|detailed message|status message".
    /// PopulateStatus replaces the {name} parameters of the detailed message.
    /// </summary>
    public class ErrorFields
    {
        public const string SUCCESS = "1000|The request was processed|Success";
        public const string FAILOVER_SUCCESS = "1001|The points bank processed the request on failover|Failover Success";
        public const string PARTICIPANT_ERROR = "2001|The participant account is missing or not known|Participant Error";
        public const string DATA_VALIDATION_ERROR = "2002|A required value is missing or not valid|Data Validation Error";
        public const string PAYMENT_POINTS_ERROR = "2003|The account does not hold enough points|Payment Points Error";
        public const string PAYMENT_ERROR = "2004|The points bank could not take the payment|Payment Error";
        public const string NOT_IMPLEMENTED = "2005|The MELNEVEX points bank does not offer this operation|Not Implemented";
        public const string TIMEOUT = "3001|The points bank did not answer in time|Timeout";
        public const string SUBSYTEM_EXCEPTION = "3002|The points bank could not be reached|Subsystem Exception";
        /// <summary>
        /// Only this constant has {name} parameters: ExternalServiceCallName, ErrorCode and
        /// ErrorDescription must be filled in before its detailed message reads as a sentence.
        /// </summary>
        public const string PROCESS_FAILURE = "3003|Call to {ExternalServiceCallName} failed with error {ErrorCode}: {ErrorDescription}|Process Failure";
        public const string UNKNOWN_ERROR = "3999|The points bank reported an unknown error|Unknown Error";
    }
}
