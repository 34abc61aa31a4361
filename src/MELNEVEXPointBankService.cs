/*
 * Adapts the framework's points-bank interface to a remote points service, which it reaches by
 * posting JSON over HTTP. Each ImplementationDataObject entry point casts MethodData to its typed
 * options and calls the typed overload; any exception that escapes becomes a PROCESS_FAILURE
 * status and a log entry. The typed overloads for account info, demographics, point balance,
 * redeem, return and cancel share one chain: initialize a result, validate the input, build a
 * request, send it through GetMELNEVEXResponseFromRequest, then map the reply or its error code
 * into a ServiceStatus. Issue, reverse, hold, history and status check answer NOT_IMPLEMENTED.
 * Every typed overload first stores the caller's event in marsEvent, and each send creates a child
 * providerEvent from it, so these fields carry state between the steps of one call.
 */
using System;
using System.IO;
using Maritz.MMS.Entities.PointsBank;
using MarsFramework;
using MarsFramework.Interfaces;
using Maritz.MMS.Entities.Performance.Interfaces;
using Maritz.MMS.Entities.Participant;
using Maritz.MMS.Entities.Performance;
using Maritz.MMS.Entities.IndividualData;
using Maritz.MMS.Entities.Core;
using Maritz.MMS.Entities.Reporting;
using Maritz.MMS.Entities.UniversalContact;
using Maritz.MMS.Entities.StagingData;
using System.Net;
using MarsFramework.Entities;
using System.Web.Script.Serialization;
namespace MELNEVEX
{
    /// <summary>
    /// This class connects the points bank operations to the MELNEVEX points service
    /// </summary>
    [Serializable]
    public class MELNEVEXPointBankService : MarshalByRefObject, IPointsBankImpl, IImpl, IDisposable
    {
        /// <summary>
        /// Holds the event of the operation in progress. Every typed public operation assigns it on
        /// entry, and later steps read it: validation logging, InitializeProviderEvent and the
        /// catch blocks of the data wrappers. As an instance field it reflects whichever call on
        /// this instance assigned it last. A wrapper that fails before its typed call runs
        /// therefore logs against an earlier call's event, or against null on a fresh instance.
        /// </summary>
        private IEvent marsEvent = null;
        /// <summary>
        /// Child event for one outbound call. InitializeProviderEvent replaces it before each send,
        /// and UpdateProviderEvent stamps its end time and final mode afterwards. It stays null
        /// until the first send on this instance, so UpdateProviderEvent depends on
        /// InitializeProviderEvent having run first.
        /// </summary>
        private IEvent providerEvent = null;
        /// <summary>
        /// Guards Dispose(bool) so its body takes effect once; the finalizer and the public Dispose
        /// both go through that guard.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// One JavaScriptSerializer serves every operation. It writes request objects both for log
        /// entries and for the HTTP body, and it reads replies into the typed response classes by
        /// matching JSON property names to public properties. Changing its settings changes the
        /// wire format of every operation at once.
        /// </summary>
        JavaScriptSerializer serializer = new JavaScriptSerializer();

        #region "MarsFramework.Interfaces.IPointBankImpl  Implementation"
        /// <summary>
        /// This function will invoke the MELNEVEX AccountInfo Web Api for fetching the details
        /// </summary>
        /// <param name="data">The implementation data holding the participant identity, application data and event</param>
        /// <returns>AccountInfoSearchResult and the status of the call</returns>
        public Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult AccountInfo(ImplementationDataObject data)
        {
            // Starts null; the typed call either assigns a complete result or throws before
            // assigning anything.
            Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult accountInfoSearchResult = null;
            try
            {
                // The as-cast yields null when MethodData holds some other type. The typed
                // overload then dereferences that null identity during validation, and the
                // NullReferenceException is handled by the catch below instead of leaving this
                // method. A null data object throws at the MethodData read and ends up in the same
                // catch.
                accountInfoSearchResult = AccountInfo(data.MethodData as Maritz.MMS.Entities.PointsBank.ParticipantIdentity, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                // After a throw the assignment above never completed, so this branch always builds
                // a fresh, empty result to carry the failure status.
                if (accountInfoSearchResult == null)
                {
                    accountInfoSearchResult = new Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult();
                }
                // These parameters fill placeholders in the PROCESS_FAILURE detail text through
                // PopulateStatus. Dictionary.Add throws on a duplicate key, so each key must
                // appear once; an exception raised here would escape the catch block.
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                // ErrorCode carries the numeric first segment of PROCESS_FAILURE as text, so the
                // detail message can quote the same code that the status reports.
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                // Because populateDetailedMessage is true, DetailedMessage receives the
                // substituted template text, and StatusMessage comes from the third segment of
                // PROCESS_FAILURE.
                accountInfoSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                // The failure is logged against marsEvent rather than providerEvent, so it lands
                // on the caller's event even when no outbound call was made.
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                // Callers of the data-object entry points therefore get a result with a status
                // rather than an exception, whatever failed underneath.
                return accountInfoSearchResult;
            }
            // Reached only when the typed call returned normally; the result then carries whatever
            // status that call set, success or a mapped error.
            return accountInfoSearchResult;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX CancelPoints Web Api for cancelling pending orders
        /// </summary>
        /// <param name="data">The implementation data holding the cancel options, application data and event</param>
        /// <returns>CancelPointsSearchResult hold the information about the operation performed and transaction reference</returns>
        public Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult CancelPoints(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult cancelPointsSearchResult = null;
            try
            {
                // As with account info, a null or mismatched MethodData makes the typed call throw
                // while it reads participantIdentity, and the catch below handles it.
                cancelPointsSearchResult = CancelPoints(data.MethodData as Maritz.MMS.Entities.PointsBank.CancelPointsSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                // Builds the failure result without a null check. The effect matches the other
                // wrappers, because the variable is still null after any throw.
                cancelPointsSearchResult = new Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult();
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                cancelPointsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return cancelPointsSearchResult;
            }
            return cancelPointsSearchResult;
        }
        /// <summary>
        /// This function will invoke the MELNEVEX UserInformation Web Api for fetching the participant details
        /// </summary>
        /// <param name="data">The implementation data holding the participant identity, application data and event</param>
        /// <returns>DemographicsSearchResult and the status of the call</returns>
        public Maritz.MMS.Entities.PointsBank.DemographicsSearchResult Demographics(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.DemographicsSearchResult demographicsSearchResult = null;
            try
            {
                // Demographics takes the same ParticipantIdentity input as AccountInfo. A null
                // cast result throws during validation and is mapped to PROCESS_FAILURE below.
                demographicsSearchResult = Demographics(data.MethodData as Maritz.MMS.Entities.PointsBank.ParticipantIdentity, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (demographicsSearchResult == null)
                {
                    demographicsSearchResult = new Maritz.MMS.Entities.PointsBank.DemographicsSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                demographicsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return demographicsSearchResult;
            }
            return demographicsSearchResult;
        }
        /// <summary>
        /// This method will be used to invoke FusionAccountInfo web api 
        /// </summary>
        /// <param name="data">The implementation data holding the participant identity, application data and event</param>
        /// <returns>PointBalanceSearchResult and the status of the call</returns>
        public Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult PointBalance(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult pointBalanceSearchResult = null;
            try
            {
                // Point balance takes the same identity input as account info but goes through its
                // own request and response types and its own validation logging.
                pointBalanceSearchResult = PointBalance(data.MethodData as Maritz.MMS.Entities.PointsBank.ParticipantIdentity, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (pointBalanceSearchResult == null)
                {
                    pointBalanceSearchResult = new Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                pointBalanceSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return pointBalanceSearchResult;
            }
            return pointBalanceSearchResult;

        }

        /// <summary>
        /// Wraps the typed RedeemPoints. That overload already turns an input-format exception into
        /// a DATA_VALIDATION_ERROR result, so only other exceptions reach the catch below and
        /// become PROCESS_FAILURE.
        /// </summary>
        public Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult RedeemPoints(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult redeemPointsSearchResult = null;
            try
            {
                // A null or mismatched MethodData throws inside validation when redemptionDetails
                // is read, and the catch below handles it.
                redeemPointsSearchResult = RedeemPoints(data.MethodData as Maritz.MMS.Entities.PointsBank.RedeemPointsSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (redeemPointsSearchResult == null)
                {
                    redeemPointsSearchResult = new Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                redeemPointsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return redeemPointsSearchResult;
            }
            return redeemPointsSearchResult;

        }

        /// <summary>
        /// This function will invoke the MELNEVEX ReturnPoints Web Api for returning points
        /// </summary>
        /// <param name="data">The implementation data holding the return options, application data and event</param>
        /// <returns>ReturnPointsSearchResult hold the information about the operation performed and transaction reference</returns>
        public Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult ReturnPoints(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult returnPointsSearchResult = null;
            try
            {
                // The typed overload reads searchOptions.participantIdentity before validating, so
                // a null cast result throws there and ends as PROCESS_FAILURE.
                returnPointsSearchResult = ReturnPoints(data.MethodData as Maritz.MMS.Entities.PointsBank.ReturnPointsSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                returnPointsSearchResult = new Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult();
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                returnPointsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return returnPointsSearchResult;
            }
            return returnPointsSearchResult;
        }

        /// <summary>
        /// Wraps the typed ReversePoints, which never reads its options, so a null or mismatched
        /// MethodData still yields NOT_IMPLEMENTED rather than PROCESS_FAILURE.
        /// </summary>
        public Maritz.MMS.Entities.PointsBank.ReversePointsSearchResult ReversePoints(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.ReversePointsSearchResult reversePointsSearchResult = null;
            try
            {
                // The catch below runs only if building the NOT_IMPLEMENTED status or writing its
                // log entry throws.
                reversePointsSearchResult = ReversePoints(data.MethodData as Maritz.MMS.Entities.PointsBank.ReversePointsSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (reversePointsSearchResult == null)
                {
                    reversePointsSearchResult = new Maritz.MMS.Entities.PointsBank.ReversePointsSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                reversePointsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return reversePointsSearchResult;
            }
            return reversePointsSearchResult;
        }

        /// <summary>
        /// Wraps the typed TransactionHistory. Like ReversePoints, it ignores its options and
        /// answers NOT_IMPLEMENTED.
        /// </summary>
        public Maritz.MMS.Entities.PointsBank.TransactionSearchResult TransactionHistory(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.TransactionSearchResult transactionSearchResult = null;
            try
            {
                // The cast result is passed on but never read, so its type does not affect the
                // outcome.
                transactionSearchResult = TransactionHistory(data.MethodData as Maritz.MMS.Entities.PointsBank.TransactionSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (transactionSearchResult == null)
                {
                    transactionSearchResult = new Maritz.MMS.Entities.PointsBank.TransactionSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                transactionSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return transactionSearchResult;
            }
            return transactionSearchResult;
        }
        /// <summary>
        /// This function will not be implemented in this provider.
        /// </summary>
        /// <param name="data">The implementation data holding the status check options, application data and event</param>
        /// <returns>ServiceStausSearchResult Target status result</returns>
        public Maritz.MMS.Entities.PointsBank.ServiceStausSearchResult ServiceStatusCheck(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.ServiceStausSearchResult serviceStausSearchResult = null;
            try
            {
                // The typed overload ignores its options, so the catch below runs only if building
                // the status or writing the log throws.
                serviceStausSearchResult = ServiceStatusCheck(data.MethodData as Maritz.MMS.Entities.PointsBank.ServiceStatusCheckSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (serviceStausSearchResult == null)
                {
                    serviceStausSearchResult = new Maritz.MMS.Entities.PointsBank.ServiceStausSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                serviceStausSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return serviceStausSearchResult;
            }
            return serviceStausSearchResult;
        }

        /// <summary>
        /// Wraps the typed HoldPoints, which answers NOT_IMPLEMENTED without reading the hold
        /// options.
        /// </summary>
        public Maritz.MMS.Entities.PointsBank.HoldPointsSearchResult HoldPoints(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.HoldPointsSearchResult holdPointsSearchResult = null;
            try
            {
                holdPointsSearchResult = HoldPoints(data.MethodData as Maritz.MMS.Entities.PointsBank.HoldPointsSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (holdPointsSearchResult == null)
                {
                    holdPointsSearchResult = new Maritz.MMS.Entities.PointsBank.HoldPointsSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                holdPointsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return holdPointsSearchResult;
            }
            return holdPointsSearchResult;
        }

        /// <summary>
        /// Wraps the typed IssuePoints, which answers NOT_IMPLEMENTED without reading the issue
        /// options.
        /// </summary>
        public Maritz.MMS.Entities.PointsBank.IssuePointsSearchResult IssuePoints(ImplementationDataObject data)
        {
            Maritz.MMS.Entities.PointsBank.IssuePointsSearchResult issuePointsSearchResult = null;

            try
            {
                issuePointsSearchResult = IssuePoints(data.MethodData as Maritz.MMS.Entities.PointsBank.IssuePointsSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception ex)
            {
                if (issuePointsSearchResult == null)
                {
                    issuePointsSearchResult = new Maritz.MMS.Entities.PointsBank.IssuePointsSearchResult();
                }
                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "MELNEVEX");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                issuePointsSearchResult.status = PopulateStatus(ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
                return issuePointsSearchResult;
            }
            return issuePointsSearchResult;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX AccountInfo Web Api for fetching the account info(FirstName, LastName,  address and email address etc.)
        /// </summary>
        /// <param name="participantIdentity">The participant information(account number etc)</param>
        /// <param name="appData">The Application details to be logged</param>
        /// <param name="iEvent">The event details to be logged</param>
        /// <returns>AccountInfoSearchResult and the status of the call</returns>
        public Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult AccountInfo(ParticipantIdentity participantIdentity, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult accountInfoSearchResult = null;
            try
            {
                // Must come first, because validation logging and InitializeProviderEvent both
                // read marsEvent, and so does the wrapper's catch.
                marsEvent = iEvent;
                // The placeholder result echoes the caller's identity, so a validation failure
                // returns that identity alongside the error status.
                accountInfoSearchResult = InitializeAccountInfoResponse(participantIdentity);
                // A null participantIdentity throws a NullReferenceException inside validation,
                // and the rethrow below passes it on to the data wrapper.
                ServiceStatus statusAccountInfo = ValidateAccountInfoRequest(participantIdentity);

                // Statuses are compared by numeric code only. GetStatusCodeFromErrorMessage turns
                // the SUCCESS string into the same number that PopulateStatus stored in
                // StatusCode.
                if (statusAccountInfo.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    AccountInfoRequest melnevexAccountInfoRequest = BuildAccountInfoRequest(participantIdentity, appData);
                    // The processed result replaces the placeholder entirely. On this path the
                    // returned identity is the account number from the service reply, not the
                    // caller's object.
                    accountInfoSearchResult = ProcessAccountInfoResponse(melnevexAccountInfoRequest);
                }
                else
                {
                    accountInfoSearchResult.status = statusAccountInfo;
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace; this try/catch adds no
                // handling of its own.
                throw;
            }
            return accountInfoSearchResult;
        }

        /// <summary>
        /// This function will create the instance of the Accountinfo result.
        /// </summary>
        /// <param name="participantIdentity">Participant identity i.e. account number</param>
        /// <returns>AccountInfoSearchResult</returns>
        private Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult InitializeAccountInfoResponse(ParticipantIdentity participantIdentity)
        { 
            Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult accountInfoResponse = null;
            try
            {
                accountInfoResponse = new Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult();
                // The participant object is always created, so callers can read participant
                // without a null check even when no identity was supplied.
                accountInfoResponse.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                if (participantIdentity != null)
                {
                    accountInfoResponse.participant.participantIdentity = participantIdentity;
                }
            }
            catch
            {
                throw;
            }
            return accountInfoResponse;
        }

        /// <summary>
        /// This function will validate the Account info request 
        /// </summary>
        /// <param name="participantIdentity">Account number which needs to validated</param>
        /// <returns>ServiceStatus status of the validation</returns>
        private ServiceStatus ValidateAccountInfoRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                // IsNullOrWhiteSpace treats blank input as missing, so "  " fails validation just
                // as null does. A null participantIdentity itself throws at this line.
                if (!string.IsNullOrWhiteSpace(participantIdentity.accountIdentifier))
                {
                    // With null parameters PopulateStatus skips substitution and stores the
                    // SUCCESS detail text unchanged.
                    returnServiceStatus = PopulateStatus(ErrorFields.SUCCESS, null, true);
                } 
                else
                {
                    // An empty dictionary also skips substitution, so any braces in the
                    // PARTICIPANT_ERROR template stay in the detail text.
                    returnServiceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    // Logged against marsEvent, because no provider event exists yet for this
                    // call.
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("AccountInfo - Missing AccountIdentifier(s)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing AccountIdentifier(s)", Maritz.MMS.Entities.Performance.Severity.Error);
                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will build the AccountInfo request to be sent ahead
        /// </summary>
        /// <param name="participantIdentity">The participant(member) identificatio(ex:Accountnumber) from MARS</param>
        /// <param name="appData">Appdata for logging</param>
        /// <returns>Request object to be passed to MELNEVEX</returns>
        private AccountInfoRequest BuildAccountInfoRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity, ApplicationData appData)
        {
            AccountInfoRequest accountInfoRequest = null;
            try
            {
                accountInfoRequest = new AccountInfoRequest();
                if (participantIdentity != null)
                {
                    // Only the account number goes into the request; every other field of the
                    // result comes back from the service reply.
                    accountInfoRequest.AccountNumber = participantIdentity.accountIdentifier;
                }

            }
            catch (Exception)
            {
                throw;
            }
            return accountInfoRequest;
        }

        /// <summary>
        /// This function will calll the MELNEVEX AccountInfo request
        /// and the then convert the response received into MARS Account info result structure
        /// </summary>
        /// <param name="melnevexAccountInfoRequest">The Request to be passed to MELNEVEX</param>
        /// <returns>Accountinfo Search result </returns>
        private Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult ProcessAccountInfoResponse(AccountInfoRequest melnevexAccountInfoRequest)
        {
            ServiceStatus serviceStatus;
            AccountInfoResponse melnevexAccountInfoResponse;
            // Starts from a fresh result rather than the placeholder, so the caller's identity
            // object is not carried into this result.
            Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult returnAccoutSearchResult = new Maritz.MMS.Entities.PointsBank.AccountInfoSearchResult();
            try
            {
                //Call the MELNEVEX method.
                melnevexAccountInfoResponse = InvokeMELNEVEXForAccountInfo(melnevexAccountInfoRequest, out serviceStatus);
                // A transport or parse failure passes its status straight through. Bank-reported
                // errors are mapped by GetMarsStatusFromMELNEVEXResponse.
                if (serviceStatus.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    // A body that deserializes to null still has a success transport status. The
                    // result is then returned with no status assigned and no participant.
                    if (melnevexAccountInfoResponse != null)
                    {
                        // The service reports business failures inside an HTTP reply that itself
                        // succeeded, through its Error flag, so transport success alone does not
                        // mean the operation succeeded.
                        if (melnevexAccountInfoResponse.Error == true)
                        {
                            // ErrorCode is turned into text before mapping. For example, a code of
                            // 2 becomes "2", which the mapper turns into PAYMENT_POINTS_ERROR with
                            // the service's message as the detail.
                            returnAccoutSearchResult.status = GetMarsStatusFromMELNEVEXResponse(melnevexAccountInfoResponse.ErrorCode.ToString(), melnevexAccountInfoResponse.ErrorMessage.ToString());
                        }
                        else
                        {
                            //Transfer the information received from MELNEVEX to Mars
                            returnAccoutSearchResult.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                            returnAccoutSearchResult.participant.participantIdentity = new Maritz.MMS.Entities.PointsBank.ParticipantIdentity();
                            // The success branch reads Account and Participant without null
                            // checks. A success reply missing either one throws a
                            // NullReferenceException, which the wrapper reports as
                            // PROCESS_FAILURE.
                            returnAccoutSearchResult.participant.participantIdentity.accountIdentifier = melnevexAccountInfoResponse.Account.AccountNumber;
                            returnAccoutSearchResult.participant.pointBalance = new Maritz.MMS.Entities.PointsBank.ParticipantPointBalance();
                            // The balance is stored as text; for example, a PointBalance of 1500
                            // becomes "1500".
                            returnAccoutSearchResult.participant.pointBalance.pointBalance = melnevexAccountInfoResponse.Account.PointBalance.ToString();
                            returnAccoutSearchResult.participant.participantConfigurations = new Maritz.MMS.Entities.PointsBank.ParticipantConfigurations();
                            // The redemption permission is copied straight from the reply's
                            // AllowRedeem flag.
                            returnAccoutSearchResult.participant.participantConfigurations.allowRedemption = melnevexAccountInfoResponse.Account.AllowRedeem;
                            returnAccoutSearchResult.participant.contactInformation = new IndividualInformation();
                            returnAccoutSearchResult.participant.contactInformation.contactInformation = new ParticipantDemographics();
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactName = new ContactName();
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactName.firstName = melnevexAccountInfoResponse.Participant.FirstName;
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactName.lastName = melnevexAccountInfoResponse.Participant.LastName;
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactName.middleInitial = melnevexAccountInfoResponse.Participant.MiddleInitial;
                            // The reply holds one flat address, so the collection always gets
                            // exactly one entry built from those fields.
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.addresses = new System.Collections.ObjectModel.Collection<Address>();
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.emailAddress = melnevexAccountInfoResponse.Participant.EmailAddress;
                            Address address = new Address();
                            address.addressLine1 = melnevexAccountInfoResponse.Participant.AddressLine1;
                            address.addressLine2 = melnevexAccountInfoResponse.Participant.AddressLine2;
                            address.city = melnevexAccountInfoResponse.Participant.City;
                            address.countryCode = melnevexAccountInfoResponse.Participant.CountryCode;
                            address.postalCode = melnevexAccountInfoResponse.Participant.PostalCode;
                            address.stateProvince = melnevexAccountInfoResponse.Participant.StateProvince;
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.addresses.Add(address);
                            // Three phone entries are always added in a fixed order: day as
                            // Business, night as Home, mobile as Mobile. Each is added even when
                            // its number is empty or null.
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactNumbers = new System.Collections.ObjectModel.Collection<ContactNumber>();
                            ContactNumber contactNumber1 = new ContactNumber();
                            contactNumber1.phoneNumber = melnevexAccountInfoResponse.Participant.DayPhoneNumber;
                            contactNumber1.phoneType = PhoneType.Business;
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactNumbers.Add(contactNumber1);
                            ContactNumber contactNumber2 = new ContactNumber();
                            contactNumber2.phoneNumber = melnevexAccountInfoResponse.Participant.NightPhoneNumber;
                            contactNumber2.phoneType = PhoneType.Home;
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactNumbers.Add(contactNumber2);
                            ContactNumber contactNumber3 = new ContactNumber();
                            contactNumber3.phoneNumber = melnevexAccountInfoResponse.Participant.MobilePhoneNumber;
                            contactNumber3.phoneType = PhoneType.Mobile;
                            returnAccoutSearchResult.participant.contactInformation.contactInformation.contactNumbers.Add(contactNumber3);

                            // SUCCESS is set only after all the mapping has completed, so an
                            // exception partway through leaves no success status behind.
                            returnAccoutSearchResult.status = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
                        }
                    }
                }
                else
                {
                    returnAccoutSearchResult.status = serviceStatus;
                }
            }
            catch
            {
                throw;
            }
            return returnAccoutSearchResult;

        }

        /// <summary>
        /// This function polls the MELNEVEX to get the AccountInfo
        /// </summary>
        /// <param name="melnevexAccountInfoRequest">Request object to be passed to the point bank</param>
        /// <param name="serviceCallStatus">To check the details of any exceptions thrown while invoking external service.</param>
        /// <returns>AccountInfoResponse from Point Bank after parsing the response</returns> 
        private AccountInfoResponse InvokeMELNEVEXForAccountInfo(AccountInfoRequest melnevexAccountInfoRequest, out ServiceStatus serviceCallStatus)
        {
            AccountInfoResponse melnevexAccountInfoResponse = null;
            // Assigned before anything can fail, so every return path hands back a status object;
            // each branch below replaces it.
            serviceCallStatus = new ServiceStatus();
            string rawResponse = string.Empty;

            string url = string.Empty;
            string requestJson = string.Empty;

            // A missing AccountInfoUri leaves url empty. WebRequest.Create then throws, and the
            // general catch reports SUBSYTEM_EXCEPTION.
            if (System.Configuration.ConfigurationManager.AppSettings["AccountInfoUri"] != null)
            {
                url = System.Configuration.ConfigurationManager.AppSettings["AccountInfoUri"];
            }
            try
            {

                // Creates and stores the child event before sending. The operation name yields the
                // service code MELNEVEX.AccountInfo.
                InitializeProviderEvent(marsEvent, "AccountInfo");
                // Serialized here only for the log entry; GetMELNEVEXResponseFromRequest
                // serializes the request again for the body.
                requestJson = serializer.Serialize(melnevexAccountInfoRequest);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Sending AccountInfoRequest to MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, requestJson, Maritz.MMS.Entities.Performance.Severity.Information);
                // Reset just before sending, so the span up to the EndDateTime set by
                // UpdateProviderEvent covers the round trip and the parsing rather than the event
                // creation and logging.
                providerEvent.StartDateTime = System.DateTime.Now;
                rawResponse = GetMELNEVEXResponseFromRequest(melnevexAccountInfoRequest, url);
                // Malformed JSON makes Deserialize throw. The general catch then reports
                // SUBSYTEM_EXCEPTION and the response stays null.
                melnevexAccountInfoResponse = serializer.Deserialize<AccountInfoResponse>(rawResponse);
                // Marks the child event as answered before the raw reply is logged against it.
                UpdateProviderEvent(Mode.Response);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Received AccountInfoResponse from MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, rawResponse, Maritz.MMS.Entities.Performance.Severity.Information);

                // SUCCESS here means only that the call and the parsing worked; the caller judges
                // the reply's own Error flag.
                serviceCallStatus = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
            }
            catch (WebException webSl)
            {
                UpdateProviderEvent(Mode.Error);
                // Only WebExceptionStatus.Timeout maps to TIMEOUT. HTTP error statuses,
                // name-resolution failures and refused connections all fall to SUBSYTEM_EXCEPTION.
                if (webSl != null && webSl.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.TIMEOUT, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                else
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, webSl, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            catch (Exception e)
            {
                // Any other exception becomes SUBSYTEM_EXCEPTION instead of being rethrown,
                // including a parse error and a non-numeric TimeOut setting raised inside the send
                // helper.
                UpdateProviderEvent(Mode.Error);
                serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            // Null on every failure path; callers check serviceCallStatus before they touch the
            // reply.
            return melnevexAccountInfoResponse;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX UserInformation Web Api for fetching the account info(FirstName, LastName,  address, address line 2, address line 1, city, country, postal code and state and contact related information)
        /// </summary>
        /// <param name="participantIdentity">Account identification number(Account number)</param>
        /// <param name="appData">The Application details to be logged</param>
        /// <param name="iEvent">The event details to be logged</param>
        /// <returns>DemographicsSearchResult and the status of the call</returns>
        public Maritz.MMS.Entities.PointsBank.DemographicsSearchResult Demographics(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.DemographicsSearchResult getDemographicsResponse = null;
            ServiceStatus statusGetDemographics = null;
            DemographicsRequest pointBankGetDemographicsRequest = null;
            try
            {
                // Assigned first, because validation logging and the later provider event both
                // read marsEvent.
                marsEvent = iEvent;
                // The placeholder carries the caller's identity for the validation-failure path.
                getDemographicsResponse = InitializeDemographicsResponse(participantIdentity);
                // A null identity throws here and reaches the wrapper's PROCESS_FAILURE handling.
                statusGetDemographics = ValidateDemographicsRequest(participantIdentity);

                if (statusGetDemographics.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    pointBankGetDemographicsRequest = BuildDemographicsRequest(participantIdentity, appData);

                    // Replaces the placeholder. On success the identity comes from the reply's
                    // AccountNumber.
                    getDemographicsResponse = ProcessDemographicsResponse(pointBankGetDemographicsRequest);
                }
                else
                {
                    // Only a failed validation returns the placeholder, with the caller's identity
                    // and the validation status.
                    getDemographicsResponse.status = statusGetDemographics;
                }
            }
            catch
            {
                throw;
            }
            return getDemographicsResponse;
        }

        /// <summary>
        /// This method will create the instance of the DemogrpahicsSearchRespons.
        /// </summary>
        /// <param name="participantIdentity">The participant identity(Account number)</param>
        /// <returns>Demographics serachrespose</returns>
        private Maritz.MMS.Entities.PointsBank.DemographicsSearchResult InitializeDemographicsResponse(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            Maritz.MMS.Entities.PointsBank.DemographicsSearchResult returnGetDemographicsResponse = null;
            try
            {
                returnGetDemographicsResponse = new Maritz.MMS.Entities.PointsBank.DemographicsSearchResult();
                returnGetDemographicsResponse.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                if (participantIdentity != null)
                {
                    returnGetDemographicsResponse.participant.participantIdentity = participantIdentity;
                }
            }
            catch
            {
                throw;
            }
            return returnGetDemographicsResponse;
        }

        /// <summary>
        /// This function will validate the points service request
        /// </summary>
        /// <param name="participantIdentity">Participant identity(Accountnumber)</param>
        /// <returns>ServiceStatus status for the validation</returns>
        private ServiceStatus ValidateDemographicsRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                // Same rule as account info: a blank or whitespace-only identifier fails with
                // PARTICIPANT_ERROR.
                if (!string.IsNullOrWhiteSpace(participantIdentity.accountIdentifier))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
                else
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    // The log text names the operation, so the same missing-identifier error can
                    // be told apart across operations.
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Demographics - Missing AccountIdentifier(s)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing AccountIdentifier(s)", Maritz.MMS.Entities.Performance.Severity.Error);
                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will build the Demographics request to be sent ahead
        /// </summary>
        /// <param name="participantIdentity">The participant(member) identificatio(ex:Accountnumber) from MARS</param>
        /// <param name="appData">Appdata for logging</param>
        /// <returns>Request object to be passed to MELNEVEX</returns>
        private DemographicsRequest BuildDemographicsRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity, ApplicationData appData)
        {
            DemographicsRequest getDemographicsRequest = null;
            try
            {
                getDemographicsRequest = new DemographicsRequest();
                if (participantIdentity != null)
                {
                    // The account number is the only field the demographics request carries.
                    getDemographicsRequest.AccountNumber = participantIdentity.accountIdentifier;
                    
                }
            }
            catch (Exception)
            {
                throw;
            }
            return getDemographicsRequest;
        }

        /// <summary>
        /// This fucntion will process the demographics response and fill that in Mars response structure.
        /// </summary>
        /// <param name="pParticipantInfoRequest">Demographicsrequest</param>
        /// <returns>DemographicsSearchResult</returns>
        private Maritz.MMS.Entities.PointsBank.DemographicsSearchResult ProcessDemographicsResponse(DemographicsRequest pParticipantInfoRequest)
        {

            ServiceStatus serviceStatus;
            DemographicsResponse melnevexDemographicsResponse;
            // A fresh result; the caller's placeholder is discarded on this path.
            Maritz.MMS.Entities.PointsBank.DemographicsSearchResult getDemographicsResponse = new Maritz.MMS.Entities.PointsBank.DemographicsSearchResult();

            try
            {
                //Call the MELNEVEX method.
                melnevexDemographicsResponse = InvokeMELNEVEXForDemographics(pParticipantInfoRequest, out serviceStatus);
                // A transport or parse failure status passes straight through to the result.
                if (serviceStatus.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    if (melnevexDemographicsResponse != null)
                    {
                        if (melnevexDemographicsResponse.Error == true)
                        {
                            // Error codes map as elsewhere; for example, "1" becomes
                            // PARTICIPANT_ERROR with the service's message as the detail.
                            getDemographicsResponse.status = GetMarsStatusFromMELNEVEXResponse(melnevexDemographicsResponse.ErrorCode.ToString(), melnevexDemographicsResponse.ErrorMessage.ToString());
                        }
                        else
                        {
                            //Transfer the information received from MELNEVEX to Mars
                            getDemographicsResponse.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                            getDemographicsResponse.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                            getDemographicsResponse.participant.contactInformation = new IndividualInformation();
                            getDemographicsResponse.participant.contactInformation.contactInformation = new ParticipantDemographics();
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactName = new ContactName();
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactName.firstName = melnevexDemographicsResponse.Participant.FirstName;
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactName.lastName = melnevexDemographicsResponse.Participant.LastName;
                            // Unlike account info, the middle initial is copied only when it is
                            // non-empty; otherwise it keeps its default.
                            if (!string.IsNullOrEmpty(melnevexDemographicsResponse.Participant.MiddleInitial))
                            {
                                getDemographicsResponse.participant.contactInformation.contactInformation.contactName.middleInitial = melnevexDemographicsResponse.Participant.MiddleInitial;
                            }
                            getDemographicsResponse.participant.contactInformation.contactInformation.addresses = new System.Collections.ObjectModel.Collection<Address>();
                            getDemographicsResponse.participant.contactInformation.contactInformation.emailAddress = melnevexDemographicsResponse.Participant.EmailAddress;
                            Address address = new Address();
                            address.addressLine1 = melnevexDemographicsResponse.Participant.AddressLine1;
                            address.addressLine2 = melnevexDemographicsResponse.Participant.AddressLine2;
                            address.city = melnevexDemographicsResponse.Participant.City;
                            address.countryCode = melnevexDemographicsResponse.Participant.CountryCode;
                            address.postalCode = melnevexDemographicsResponse.Participant.PostalCode;
                            address.stateProvince = melnevexDemographicsResponse.Participant.StateProvince;
                            getDemographicsResponse.participant.contactInformation.contactInformation.addresses.Add(address);
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactNumbers = new System.Collections.ObjectModel.Collection<ContactNumber>();

                            ContactNumber contactNumber1 = new ContactNumber();
                            contactNumber1.phoneNumber = melnevexDemographicsResponse.Participant.DayPhoneNumber;
                            contactNumber1.phoneType = PhoneType.Business;
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactNumbers.Add(contactNumber1);
                            ContactNumber contactNumber2 = new ContactNumber();
                            contactNumber2.phoneNumber = melnevexDemographicsResponse.Participant.NightPhoneNumber;

                            contactNumber2.phoneType = PhoneType.Home;
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactNumbers.Add(contactNumber2);


                            ContactNumber contactNumber3 = new ContactNumber();
                            // The mobile entry is added even without a number; only its
                            // phoneNumber stays unset when the reply's value is empty.
                            if (!string.IsNullOrEmpty(melnevexDemographicsResponse.Participant.MobilePhoneNumber))
                            {
                                contactNumber3.phoneNumber = melnevexDemographicsResponse.Participant.MobilePhoneNumber;
                            }
                            contactNumber3.phoneType = PhoneType.Mobile;
                            getDemographicsResponse.participant.contactInformation.contactInformation.contactNumbers.Add(contactNumber3);

                            getDemographicsResponse.participant.participantIdentity = new ParticipantIdentity();
                            // The identity comes from the reply's top-level AccountNumber, not
                            // from a nested Account object as in account info.
                            getDemographicsResponse.participant.participantIdentity.accountIdentifier = melnevexDemographicsResponse.AccountNumber;
                            getDemographicsResponse.status = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
                        }
                    }
                }
                else
                {
                    getDemographicsResponse.status = serviceStatus;
                }
                // The return sits inside the try, so the rethrowing catch is the only other way
                // out.
                return getDemographicsResponse;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function polls the Demographics information from the point bank
        /// </summary>
        /// <param name="getDemographicsRequest">Request object to be passed to the point bank</param>
        /// <param name="serviceCallStatus">To store any status code and show the details of any exceptions thrown while invoking external service.</param>
        /// <returns>DemographicsResponse from Point Bank after parsing the response</returns> 
        private DemographicsResponse InvokeMELNEVEXForDemographics(DemographicsRequest getDemographicsRequest, out ServiceStatus serviceCallStatus)
        {
            DemographicsResponse getDemographicsResponse = null;
            serviceCallStatus = new ServiceStatus();
            string rawResponse = string.Empty;

            string url = string.Empty;
            string requestJson = string.Empty;

            // A missing ParticipantInfoUri leaves url empty, which ends as SUBSYTEM_EXCEPTION when
            // the request is created.
            if (System.Configuration.ConfigurationManager.AppSettings["ParticipantInfoUri"] != null)
            {
                url = System.Configuration.ConfigurationManager.AppSettings["ParticipantInfoUri"];
            }
            try
            {
                // The service code becomes MELNEVEX.ParticipantInfo, which differs from the public
                // operation name Demographics.
                InitializeProviderEvent(marsEvent, "ParticipantInfo");
                requestJson = serializer.Serialize(getDemographicsRequest);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Sending UserInformationRequest to MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, requestJson, Maritz.MMS.Entities.Performance.Severity.Information);
                providerEvent.StartDateTime = System.DateTime.Now;
                // The DemographicsRequest is posted as JSON, with the body serialized again inside
                // the send helper.
                rawResponse = GetMELNEVEXResponseFromRequest(getDemographicsRequest, url);
                // Only the properties that DemographicsResponse declares are filled from the
                // reply; unmatched JSON properties are dropped.
                getDemographicsResponse = serializer.Deserialize<DemographicsResponse>(rawResponse);
                UpdateProviderEvent(Mode.Response);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Received UserInformationResponse from MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, rawResponse, Maritz.MMS.Entities.Performance.Severity.Information);
                serviceCallStatus = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
            }
            catch (WebException webSlErr)
            {
                UpdateProviderEvent(Mode.Error);
                // As in the other invoke methods, only a timeout maps to TIMEOUT and every other
                // web failure maps to SUBSYTEM_EXCEPTION.
                if (webSlErr != null && webSlErr.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.TIMEOUT, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                else
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, webSlErr, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            catch (Exception e)
            {
                UpdateProviderEvent(Mode.Error);
                serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            return getDemographicsResponse;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX AccountInfo(To get the points usable) Web Api for fetching the details of points
        /// </summary>
        /// <param name="participantIdentity">The participant's identities</param>
        /// <param name="appData">The application properties</param>
        /// <param name="iEvent">The Event for logging</param>
        /// <returns>PointBalanceSearchResult and the status of the call</returns>
        public Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult PointBalance(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult pointBalanceResponse = null;
            Account melnevexAccountInfoRequest = null;
            ServiceStatus statusPointBalance = null;
            try
            {
                // Set first so that validation and the provider event use the caller's event.
                marsEvent = iEvent;
                pointBalanceResponse = InitializePointBalanceResponse(participantIdentity);
                statusPointBalance = ValidatePointBalanceRequest(participantIdentity);

                if (statusPointBalance.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    // The request is an Account object carrying the account number; the invoke
                    // step copies that number into a generic request before sending.
                    melnevexAccountInfoRequest = BuildPointBalanceRequest(participantIdentity, appData);
                    pointBalanceResponse = ProcessPointBalanceResponse(melnevexAccountInfoRequest);
                }
                else
                {
                    pointBalanceResponse.status = statusPointBalance;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing these locals happens after the result is chosen and does not touch
                // pointBalanceResponse.
                melnevexAccountInfoRequest = null;
                statusPointBalance = null;
            }
            return pointBalanceResponse;
        }

        /// <summary>
        /// This function will create the instance of the PointBalanceResult.
        /// </summary>
        /// <param name="participantIdentity">The participatn identity</param>
        /// <returns>PointBalanceResult</returns>
        private Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult InitializePointBalanceResponse(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult pointBalanceResponse = null;
            try
            {
                pointBalanceResponse = new Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult();
                // As in the other initializers, participant is always present, and it holds the
                // identity only when one was given.
                pointBalanceResponse.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                if (participantIdentity != null)
                {
                    pointBalanceResponse.participant.participantIdentity = participantIdentity;
                }
            }
            catch
            {
                throw;
            }
            return pointBalanceResponse;
        }

        /// <summary>
        /// This method will be used to validate the point balance request
        /// </summary>
        /// <param name="participantIdentity">The participant identity(Account number)</param>
        /// <returns>ServiceStatus status for the validation</returns>
        private ServiceStatus ValidatePointBalanceRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                // A blank identifier fails with PARTICIPANT_ERROR, and a null identity throws at
                // this line.
                if (!string.IsNullOrWhiteSpace(participantIdentity.accountIdentifier))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
                else
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("PointBalance - Missing AccountIdentifier(s)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing AccountIdentifier(s)", Maritz.MMS.Entities.Performance.Severity.Error);
                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will build the AccountInfo request to be passed for fecthing the points details
        /// </summary>
        /// <param name="participantIdentity">The account number to be fetched</param>
        /// <param name="appData">The logging details for the application</param>
        /// <returns>The Fusion request structure with fields filled</returns>
        private Account BuildPointBalanceRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity, ApplicationData appData)
        {
            Account melnevexAccountInfoRequest = null;
            try
            {
                melnevexAccountInfoRequest = new Account();

                if (participantIdentity != null)
                {
                    // Only the account number is copied; the balance fields of Account stay at
                    // their defaults in the request.
                    melnevexAccountInfoRequest.AccountNumber = participantIdentity.accountIdentifier;
                }
            }
            catch
            {
                throw;
            }
            return melnevexAccountInfoRequest;

        }

        /// <summary>
        /// This method will be used to process the response received from MELNEVEX and fill it in Mars PointBalnceSearchResult structure.
        /// </summary>
        /// <param name="melnevexAccountInfoRequest">Generated request from the BuildPointBalnceRequest method. That needs to be passed to MELNEVEX</param>
        /// <returns>PointBalanceSearchResult and the status of the call</returns>
        private Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult ProcessPointBalanceResponse(Account melnevexAccountInfoRequest)
        {
            ServiceStatus serviceStatus;
            PointBalanceResponse melnevexAccountInfoResponse;
            // A fresh result, so the caller's identity from the placeholder is not kept on this
            // path.
            Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult returnAccoutSearchResult = new Maritz.MMS.Entities.PointsBank.PointBalanceSearchResult();
            try
            {
                //Call the MELNEVEX method.
                melnevexAccountInfoResponse = InvokeMELNEVEXForPointBalance(melnevexAccountInfoRequest, out serviceStatus);
                if (serviceStatus.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    if (melnevexAccountInfoResponse != null)
                    {
                        if (melnevexAccountInfoResponse.Error == true)
                        {
                            returnAccoutSearchResult.status = GetMarsStatusFromMELNEVEXResponse(melnevexAccountInfoResponse.ErrorCode.ToString(), melnevexAccountInfoResponse.ErrorMessage.ToString());
                        }
                        else
                        {
                            // A success reply without an Account still ends with SUCCESS but no
                            // participant, so callers must check participant for null.
                            if (melnevexAccountInfoResponse.Account != null)
                            {
                                returnAccoutSearchResult.participant = new Maritz.MMS.Entities.PointsBank.Participant();
                                returnAccoutSearchResult.participant.participantIdentity = new Maritz.MMS.Entities.PointsBank.ParticipantIdentity();
                                // AccountNumber is turned into text, so accountIdentifier holds
                                // its string form whatever type the reply uses.
                                returnAccoutSearchResult.participant.participantIdentity.accountIdentifier = melnevexAccountInfoResponse.Account.AccountNumber.ToString();
                                returnAccoutSearchResult.participant.pointBalance = new Maritz.MMS.Entities.PointsBank.ParticipantPointBalance();
                                // For example, a PointBalance of 2500 becomes the string "2500".
                                returnAccoutSearchResult.participant.pointBalance.pointBalance = melnevexAccountInfoResponse.Account.PointBalance.ToString();
                                // pointCurrency receives the text form of PointDollarValue, as
                                // produced by that value's ToString.
                                returnAccoutSearchResult.participant.pointBalance.pointCurrency = melnevexAccountInfoResponse.Account.PointDollarValue.ToString();
                                returnAccoutSearchResult.participant.participantConfigurations = new Maritz.MMS.Entities.PointsBank.ParticipantConfigurations();
                                returnAccoutSearchResult.participant.participantConfigurations.allowRedemption = melnevexAccountInfoResponse.Account.AllowRedeem;
                            }
                            returnAccoutSearchResult.status = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
                        }
                    }
                }
                else
                {
                    returnAccoutSearchResult.status = serviceStatus;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing these locals has no effect on the result that is returned after the
                // finally block.
                serviceStatus = null;
                melnevexAccountInfoResponse = null;
            }

            return returnAccoutSearchResult;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX for fetching the internal points
        /// </summary>
        /// <param name="melnevexAccountInfoRequest">generated request information required for Point balance call</param>
        /// <param name="serviceCallStatus">To check any status issues related with the operation</param>
        /// <returns>The response received from MELNEVEX after deserialising.</returns>
        private PointBalanceResponse InvokeMELNEVEXForPointBalance(Account melnevexAccountInfoRequest, out ServiceStatus serviceCallStatus)
        {
            PointBalanceResponse melnevexAccountInfoResponse = null;
            string rawResponse = string.Empty;
            serviceCallStatus = new ServiceStatus();
            string url = string.Empty;
            string requestJson = string.Empty;
            // Uses AccountInfoUri, the same endpoint as account info, but reads the reply into
            // PointBalanceResponse instead.
            if (System.Configuration.ConfigurationManager.AppSettings["AccountInfoUri"] != null)
            {
                url = System.Configuration.ConfigurationManager.AppSettings["AccountInfoUri"];
            }
            try
            {
                // Only AccountNumber is copied into a MELNEVEXGenericRequest, and that generic
                // object is what gets posted.
                MELNEVEXGenericRequest localRequest = new MELNEVEXGenericRequest();
                localRequest.AccountNumber = melnevexAccountInfoRequest.AccountNumber;
                // The event's service code is MELNEVEX.AccountInfo, shared with account info, so
                // both operations' calls are recorded under one service id.
                InitializeProviderEvent(marsEvent, "AccountInfo");
                requestJson = serializer.Serialize(melnevexAccountInfoRequest);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Sending PointBalance request to MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, requestJson, Maritz.MMS.Entities.Performance.Severity.Information);
                providerEvent.StartDateTime = System.DateTime.Now;
                rawResponse = GetMELNEVEXResponseFromRequest(localRequest, url);
                // JavaScriptSerializer skips JSON properties the target type lacks, so
                // PointBalanceResponse reads just the subset of fields it declares.
                melnevexAccountInfoResponse = serializer.Deserialize<PointBalanceResponse>(rawResponse);

                UpdateProviderEvent(Mode.Response);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("PointBalance Response from MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, rawResponse, Maritz.MMS.Entities.Performance.Severity.Information);
                serviceCallStatus = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
            }
            catch (WebException webSlErr)
            {
                UpdateProviderEvent(Mode.Error);
                if (webSlErr != null && webSlErr.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.TIMEOUT, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                else
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, webSlErr, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            catch (Exception e)
            {
                UpdateProviderEvent(Mode.Error);
                serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            return melnevexAccountInfoResponse;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX RedeemPoints Web Api for redeeming points
        /// </summary>
        /// <param name="searchOptions">The search options to Redeem points</param>
        /// <returns>RedeemPointsSearchResult hold the information about the operation performed and transaction reference</returns>
        public Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult RedeemPoints(Maritz.MMS.Entities.PointsBank.RedeemPointsSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult redeemPointsResponse = null;
            RedeemPointsRequest melnevexRedeemPointsRequest;
            try
            {
                // Assigned first, because validation logs against marsEvent.
                marsEvent = iEvent;
                // No identity echo here; the redeem result carries only status and, on success,
                // transaction information.
                redeemPointsResponse = InitializeRedeemPointsResponse();
                // Validation reads several nested objects of searchOptions, so a null one throws
                // here.
                ServiceStatus statusRedeemPoints = ValidateRedeemPointsRequest(searchOptions);
                if (statusRedeemPoints.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    melnevexRedeemPointsRequest = BuildRedeemPointsRequest(searchOptions, appData, iEvent);
                    // Replaces the placeholder with the processed result.
                    redeemPointsResponse = ProcessRedeemPointsResponse(melnevexRedeemPointsRequest);
                }
                else
                {
                    redeemPointsResponse.status = statusRedeemPoints;
                }
            }
            catch (Exception ex)
            {
                // The exception is matched by its trimmed, lowercased message rather than by its
                // type. A match becomes a DATA_VALIDATION_ERROR result, and every other exception
                // is rethrown to the wrapper.
                if (ex.Message!=null && ex.Message.Trim().ToLower().Contains("input string was not in a correct format"))
                {
                    // Null parameters keep the template detail unchanged, and the next line
                    // appends a second entry, so DetailedMessage ends with two lines.
                    ServiceStatus statusRedeemPoints = PopulateStatus(ErrorFields.DATA_VALIDATION_ERROR, null, true);
                    statusRedeemPoints.DetailedMessage.Add("ErrorDescription: Invalid Input Type Received");
                    // This entry is logged against providerEvent, unlike the validation errors,
                    // which use marsEvent.
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("RedeemPoints - Invalid Input", providerEvent, ex, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);

                    // redeemPointsResponse is non-null here because its initialization comes
                    // before every step that can throw.
                    redeemPointsResponse.status = statusRedeemPoints;
                    return redeemPointsResponse;
                }
                throw;

            }
            return redeemPointsResponse;
        }

        /// <summary>
        /// This function will create the instance of the RedeemPointsSearchResult.
        /// </summary>
        /// <returns>RedeemPointsSearchResult</returns>
        private Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult InitializeRedeemPointsResponse()
        {
            Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult returnRedeemPointsResponse = null;
            try
            {
                // Starts empty; status and transaction information are filled later by validation
                // or processing.
                returnRedeemPointsResponse = new Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult();
            }
            catch
            {
                throw;
            }
            return returnRedeemPointsResponse;
        }

        /// <summary>
        /// This function will validate the points service request
        /// </summary>
        /// <param name="searchOptions">The data to be sent to MELNEVEX</param>
        /// <returns>ServiceStatus for the validation</returns>
        private ServiceStatus ValidateRedeemPointsRequest(Maritz.MMS.Entities.PointsBank.RedeemPointsSearchOptions searchOptions)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                // All four checks run, and each one overwrites returnServiceStatus, so the last
                // failure wins while every failure is logged. For example, a request missing both
                // invoiceId and the account identifier returns PARTICIPANT_ERROR after both
                // problems are logged. A null redemptionDetails, orderInformation,
                // redemptionInformation or participantIdentity throws instead.
                if (string.IsNullOrWhiteSpace(searchOptions.redemptionDetails.orderInformation.currentOrderId))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.DATA_VALIDATION_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("RedeemPoints - Current order Id", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing Current Order ID", Maritz.MMS.Entities.Performance.Severity.Error);
                }
                if (string.IsNullOrWhiteSpace(searchOptions.redemptionDetails.redemptionInformation.invoiceId))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.DATA_VALIDATION_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("RedeemPoints - Missing InvoiceId", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing InvoiceId", Maritz.MMS.Entities.Performance.Severity.Error);

                }
                // pointAmount is nullable and only its absence fails, so zero or negative amounts
                // pass validation.
                if (!searchOptions.redemptionDetails.redemptionInformation.pointAmount.HasValue)
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.DATA_VALIDATION_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("RedeemPoints - Missing Points amount)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing Points amount", Maritz.MMS.Entities.Performance.Severity.Error);

                }
                if (string.IsNullOrWhiteSpace(searchOptions.participantIdentity.accountIdentifier))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("RedeemPoints - Missing AccountIdentifier(s)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing AccountIdentifier(s)", Maritz.MMS.Entities.Performance.Severity.Error);
                }
                // Still null only when no check failed, which is the only way to reach SUCCESS.
                if (returnServiceStatus == null)
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will build the request for the MELNEVEX redeem points search
        /// </summary>
        /// <param name="searchOptions">The MARS redeem point search options which needs to be sent to MELNEVEX</param>
        /// <param name="applicationData">Used for logging</param>
        /// <param name="iEvent">Used for logging</param>
        /// <returns>The request structure with all fields filled.</returns>
        private RedeemPointsRequest BuildRedeemPointsRequest(Maritz.MMS.Entities.PointsBank.RedeemPointsSearchOptions searchOptions, ApplicationData applicationData, IEvent iEvent)
        {
            RedeemPointsRequest melnevexRedeemPointsRequest = null;
            try
            {
                if (searchOptions != null)
                {
                    melnevexRedeemPointsRequest = new RedeemPointsRequest();
                    if (searchOptions.participantIdentity != null)
                    {
                        // The account identifier has already passed the non-blank check in
                        // validation.
                        melnevexRedeemPointsRequest.AccountNumber = searchOptions.participantIdentity.accountIdentifier;
                    }
                    // Validation has already required a non-blank order id, so this check does not
                    // skip it for valid input.
                    if (searchOptions.redemptionDetails.orderInformation.currentOrderId != null)
                    {
                        melnevexRedeemPointsRequest.OrderNumber = searchOptions.redemptionDetails.orderInformation.currentOrderId;
                    }
                    // Validation has guaranteed that pointAmount has a value before this
                    // conversion to the int the request carries.
                    melnevexRedeemPointsRequest.PointRedemptionAmount = Convert.ToInt32(searchOptions.redemptionDetails.redemptionInformation.pointAmount);
                    // Copied as is; validation has ensured that it is not blank.
                    melnevexRedeemPointsRequest.InvoiceNumber = searchOptions.redemptionDetails.redemptionInformation.invoiceId;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return melnevexRedeemPointsRequest;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX and get the response for the key. It will process and convert the MELNEVEX response into MARS format.
        /// </summary>
        /// <param name="melnevexRedeemPointsRequest">The Request stucture to be sent to MELNEVEX</param>
        /// <returns>The Fully populated Redeem points response after invokng the MELNEVEX service call.</returns>
        private Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult ProcessRedeemPointsResponse(RedeemPointsRequest melnevexRedeemPointsRequest)
        {
            ServiceStatus serviceStatus;
            RedeemPointsResponse melnevexRedeemPointsResponse;
            Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult returnRedeemPointsResponse = new Maritz.MMS.Entities.PointsBank.RedeemPointsSearchResult();
            try
            {
                //Call the MELNEVEX method.
                melnevexRedeemPointsResponse = InvokeMELNEVEXForRedeemPoints(melnevexRedeemPointsRequest, out serviceStatus);
                if (serviceStatus.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    // A reply that deserializes to null leaves the result with neither status nor
                    // transaction information.
                    if (melnevexRedeemPointsResponse != null)
                    {
                        if (melnevexRedeemPointsResponse.Error == true)
                        {
                            // Business errors carry no transaction reference; only the mapped
                            // status and the service's message are returned.
                            returnRedeemPointsResponse.status = GetMarsStatusFromMELNEVEXResponse(melnevexRedeemPointsResponse.ErrorCode.ToString(), melnevexRedeemPointsResponse.ErrorMessage.ToString());
                        }
                        else
                        {
                            returnRedeemPointsResponse.transactionInformation = new Maritz.MMS.Entities.PointsBank.TransactionInformation();
                            // The service's TransactionNumber becomes the reference code the
                            // caller receives for this redemption.
                            returnRedeemPointsResponse.transactionInformation.transactionReferenceCode = melnevexRedeemPointsResponse.TransactionNumber;
                            returnRedeemPointsResponse.status = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
                        }
                    }
                }
                else
                {
                    returnRedeemPointsResponse.status = serviceStatus;
                }
            }
            catch
            {
                throw;
            }
            return returnRedeemPointsResponse;
        }

        /// <summary>
        /// This function polls the MELNEVEX to get the redeem Points response
        /// </summary>
        /// <param name="melnevexRedeemPointsRequest">Request object to be passed to the MELNEVEX</param>
        /// <param name="serviceCallStatus">To show the details of any exceptions thrown while invoking external service.</param>
        /// <returns>RedeemPointsResponse from MELNEVEX after parsing the response</returns> 
        private RedeemPointsResponse InvokeMELNEVEXForRedeemPoints(RedeemPointsRequest melnevexRedeemPointsRequest, out ServiceStatus serviceCallStatus)
        {
            RedeemPointsResponse melnevexRedeemPointsResponse = null;
            string rawResponse = string.Empty;
            serviceCallStatus = new ServiceStatus();

            string url = string.Empty;
            string requestJson = string.Empty;


            // A missing RedeemPointsUri leaves url empty, so the send fails and the general catch
            // reports SUBSYTEM_EXCEPTION.
            if (System.Configuration.ConfigurationManager.AppSettings["RedeemPointsUri"] != null)
            {
                url = System.Configuration.ConfigurationManager.AppSettings["RedeemPointsUri"];
            }
            try
            {
                // The service code becomes MELNEVEX.RedeemPoints.
                InitializeProviderEvent(marsEvent, "RedeemPoints");

                requestJson = serializer.Serialize(melnevexRedeemPointsRequest);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Sending RedeemPoints request to MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, requestJson, Maritz.MMS.Entities.Performance.Severity.Information);
                providerEvent.StartDateTime = System.DateTime.Now;
                rawResponse = GetMELNEVEXResponseFromRequest(melnevexRedeemPointsRequest, url);
                // Malformed reply text throws here and is reported as SUBSYTEM_EXCEPTION with a
                // null response.
                melnevexRedeemPointsResponse = serializer.Deserialize<RedeemPointsResponse>(rawResponse);
                UpdateProviderEvent(Mode.Response);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Received RedeemPoints Response from MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, rawResponse, Maritz.MMS.Entities.Performance.Severity.Information);
                serviceCallStatus = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
            }
            catch (WebException webSlErr)
            {
                UpdateProviderEvent(Mode.Error);
                // A timeout gives TIMEOUT; any other web failure, including an HTTP error status,
                // gives SUBSYTEM_EXCEPTION.
                if (webSlErr != null && webSlErr.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.TIMEOUT, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                else
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, webSlErr, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            catch (Exception e)
            {
                UpdateProviderEvent(Mode.Error);
                serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            return melnevexRedeemPointsResponse;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX ReturnPoints Web Api for returning points
        /// </summary>
        /// <param name="searchOptions">The search options to Return points</param>
        /// <returns>ReturnPointsSearchResult hold the information about the operation performed and transaction reference</returns>
        public Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult ReturnPoints(Maritz.MMS.Entities.PointsBank.ReturnPointsSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult returnPointResponse = null;
            ReturnPointsRequest melnevexReturnPointsRequest;
            try
            {
                // Assigned first for validation logging and for the provider event.
                marsEvent = iEvent;
                returnPointResponse = InitializeReturnPointsResponse();
                // Only the account identifier is validated; amount, invoice and order fields may
                // be absent and then reach the service as defaults. A null searchOptions throws
                // here.
                ServiceStatus statusReturnPoints = ValidateReturnPointsRequest(searchOptions.participantIdentity);
                if (statusReturnPoints.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    melnevexReturnPointsRequest = BuildReturnPointsRequest(searchOptions, appData);
                    // The initialized result goes in by ref and is filled in place; the call never
                    // replaces it with a new object.
                    ProcessReturnPointsResponse(melnevexReturnPointsRequest, appData, ref returnPointResponse);
                }
                else
                {
                    returnPointResponse.status = statusReturnPoints;
                }
            }
            catch
            {
                throw;
            }
            return returnPointResponse;
        }

        /// <summary>
        /// This function will create the instance of the ReturnPointsSearchResult.
        /// </summary>
        /// <returns>ReturnPointsSearchResult</returns>
        private Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult InitializeReturnPointsResponse()
        {
            Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult returnReturnPointsResponse = null;
            try
            {
                returnReturnPointsResponse = new Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult();
            }
            catch
            {
                throw;
            }
            return returnReturnPointsResponse;
        }

        /// <summary>
        /// This function will validate the points service request
        /// </summary>
        /// <param name="participantIdentity">The participant identity to be sent to MELNEVEX</param>
        /// <returns>ServiceStatus for the validation</returns>
        private ServiceStatus ValidateReturnPointsRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(participantIdentity.accountIdentifier))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
                else
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ReturnPoints - Missing AccountIdentifier(s)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing AccountIdentifier(s)", Maritz.MMS.Entities.Performance.Severity.Error);
                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will build the request for the MELNEVEX return points search
        /// </summary>
        /// <param name="searchOptions">The MARS Return point search options which needs to be sent to MELNEVEX</param>
        /// <param name="appData">Used for logging</param>
        /// <returns>The request structure with all fields filled.</returns>
        private ReturnPointsRequest BuildReturnPointsRequest(Maritz.MMS.Entities.PointsBank.ReturnPointsSearchOptions searchOptions, ApplicationData appData)
        {
            ReturnPointsRequest returnPointsRequest = null;
            try
            {
                returnPointsRequest = new ReturnPointsRequest();
                // Copied only when non-empty, though validation has already required a non-blank
                // identifier.
                if ((searchOptions.participantIdentity != null) && (!String.IsNullOrEmpty(searchOptions.participantIdentity.accountIdentifier)))
                {
                    returnPointsRequest.AccountNumber = searchOptions.participantIdentity.accountIdentifier;
                }
                // With no returnDetails the request carries only the account number, and the
                // amount and reference fields keep their defaults.
                if (searchOptions.returnDetails != null)
                {
                    if (searchOptions.returnDetails.returnInformation != null)
                    {
                        // Convert.ToInt32 returns 0 for a null pointAmount, so a return without an
                        // amount is sent as zero points.
                        returnPointsRequest.PointReturnAmount = Convert.ToInt32(searchOptions.returnDetails.returnInformation.pointAmount);
                        returnPointsRequest.InvoiceNumber = searchOptions.returnDetails.returnInformation.invoiceId;
                        // Names the earlier transaction being returned, by the reference code the
                        // caller supplied.
                        returnPointsRequest.OriginalTransactionNumber = searchOptions.returnDetails.returnInformation.originalTransactionReferenceCode;
                    }
                    else
                    {
                        // Fills in the missing sub-object on the caller's options, a change the
                        // caller can see; the request fields it would have supplied stay unset.
                        searchOptions.returnDetails.returnInformation = new Maritz.MMS.Entities.PointsBank.ReturnInformation();
                    }
                    if (searchOptions.returnDetails.returnOrderInformation != null)
                    {
                        returnPointsRequest.OriginalOrderNumber = searchOptions.returnDetails.returnOrderInformation.originalOrderId;
                        returnPointsRequest.OrderNumber = searchOptions.returnDetails.returnOrderInformation.currentOrderId;
                    }
                    else
                    {
                        // Likewise, missing order information leaves the caller's options with an
                        // empty OrderInformation, and both order numbers stay unset in the
                        // request.
                        searchOptions.returnDetails.returnOrderInformation = new Maritz.MMS.Entities.PointsBank.OrderInformation();
                    }
                }
            }
            catch
            {
                throw;
            }
            return returnPointsRequest;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX and get the response for the key. It will process and convert the MELNEVEX response into MARS format.
        /// </summary>
        /// <param name="pReturnPointsRequest">The Request stucture to be sent to MELNEVEX</param>
        /// <param name="returnPointResponse">The ref parameter that will provide the response</param>
        private void ProcessReturnPointsResponse(ReturnPointsRequest pReturnPointsRequest, ApplicationData appData, ref Maritz.MMS.Entities.PointsBank.ReturnPointsSearchResult returnPointResponse)
        {
            try
            {
                ServiceStatus serviceStatus;
                ReturnPointsResponse melnevexReturnPointsResponse = InvokeMELNEVEXForReturnPoint(pReturnPointsRequest, appData, out serviceStatus);
                // A failed transport or parse passes its status through, and returnDetails stays
                // unset.
                if (serviceStatus.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    // returnDetails is set to an empty object whenever the transport succeeded,
                    // even when the reply reports an error or is null.
                    returnPointResponse.returnDetails = new Maritz.MMS.Entities.PointsBank.ReturnDetails();
                    if (melnevexReturnPointsResponse != null)
                    {
                        // Tests Error == false, the reverse order of the redeem branch. A null
                        // reply leaves the status unset.
                        if (melnevexReturnPointsResponse.Error == false)
                        {
                            returnPointResponse.transactionInformation = new Maritz.MMS.Entities.PointsBank.TransactionInformation();
                            // On success the caller receives the service's TransactionNumber as
                            // the reference for this return.
                            returnPointResponse.transactionInformation.transactionReferenceCode = melnevexReturnPointsResponse.TransactionNumber;
                            returnPointResponse.status = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
                        }
                        else
                        {
                            returnPointResponse.status = GetMarsStatusFromMELNEVEXResponse(melnevexReturnPointsResponse.ErrorCode.ToString(), melnevexReturnPointsResponse.ErrorMessage.ToString());
                        }
                    }
                }
                else
                {
                    returnPointResponse.status = serviceStatus;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function polls the MELNEVEX to send the points to the client from the cost center.
        /// </summary>
        /// <param name="returnPointRequest">Request object to be passed to the MELNEVEX</param>
        /// <param name="serviceCallStatus">To show the details of any exceptions thrown while invoking external service.</param>
        /// <returns>ReturnPointsResponse from MELNEVEX after parsing the response</returns> 
        private ReturnPointsResponse InvokeMELNEVEXForReturnPoint(ReturnPointsRequest returnPointRequest, ApplicationData appData, out ServiceStatus serviceCallStatus)
        {
            ReturnPointsResponse melnevexReturnPointsResponse = null;
            string rawResponse = string.Empty;
            serviceCallStatus = new ServiceStatus();

            string url = string.Empty;
            string requestJson = string.Empty;

            // A missing ReturnPointsUri leaves url empty, which ends as SUBSYTEM_EXCEPTION.
            if (System.Configuration.ConfigurationManager.AppSettings["ReturnPointsUri"] != null)
            {
                url = System.Configuration.ConfigurationManager.AppSettings["ReturnPointsUri"];
            }
            try
            {
                
                // The service code becomes MELNEVEX.ReturnPoints.
                InitializeProviderEvent(marsEvent, "ReturnPoints");

                requestJson = serializer.Serialize(returnPointRequest);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Sending ReturnPoints request to MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, requestJson, Maritz.MMS.Entities.Performance.Severity.Information);
                providerEvent.StartDateTime = System.DateTime.Now;
                rawResponse = GetMELNEVEXResponseFromRequest(returnPointRequest, url);
                // The reply is read into ReturnPointsResponse; malformed JSON throws and lands in
                // the general catch.
                melnevexReturnPointsResponse = serializer.Deserialize<ReturnPointsResponse>(rawResponse);
                UpdateProviderEvent(Mode.Response);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Received ReturnPoints Response from MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, rawResponse, Maritz.MMS.Entities.Performance.Severity.Information);
                serviceCallStatus = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
            }
            catch (WebException webSlErr)
            {
                UpdateProviderEvent(Mode.Error);
                if (webSlErr != null && webSlErr.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.TIMEOUT, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                else
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, webSlErr, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            catch (Exception e)
            {
                UpdateProviderEvent(Mode.Error);
                serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            return melnevexReturnPointsResponse;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX CancelPoints Web Api for cancelling points
        /// </summary>
        /// <param name="searchOptions">The search options to Cancel points</param>
        /// <returns>CancelPointsSearchResult hold the information about the operation performed and transaction reference</returns>
        public Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult CancelPoints(Maritz.MMS.Entities.PointsBank.CancelPointsSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult cancelPointResponse = null;
            CancelPointsRequest melnevexCancelPointsRequest;
            try
            {
                // Assigned first for validation logging and for the provider event.
                marsEvent = iEvent;
                cancelPointResponse = InitializeCancelPointsResponse();
                // Only the account identifier is validated; the cancel details are read unchecked
                // when the request is built.
                ServiceStatus statusCancelPoints = ValidateCancelPointsRequest(searchOptions.participantIdentity);
                if (statusCancelPoints.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    melnevexCancelPointsRequest = BuildCancelPointsRequest(searchOptions, appData);
                    // Fills the initialized result in place through the ref parameter, as the
                    // return operation does.
                    ProcessCancelPointsResponse(melnevexCancelPointsRequest, appData, ref cancelPointResponse);
                }
                else
                {
                    cancelPointResponse.status = statusCancelPoints;
                }
            }
            catch
            {
                throw;
            }
            return cancelPointResponse;
        }

        /// <summary>
        /// This function will create the instance of the CancelPointsSearchResult.
        /// </summary>
        /// <returns>CancelPointsSearchResult</returns>
        private Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult InitializeCancelPointsResponse()
        {
            Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult returnCancelPointsResponse = null;
            try
            {
                // Starts empty; processing fills cancelDetails, transaction information and
                // status.
                returnCancelPointsResponse = new Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult();
            }
            catch
            {
                throw;
            }
            return returnCancelPointsResponse;
        }

        /// <summary>
        /// This function will validate the points service request
        /// </summary>
        /// <param name="participantIdentity">The participant identity to be sent to MELNEVEX</param>
        /// <returns>ServiceStatus for the validation</returns>
        private ServiceStatus ValidateCancelPointsRequest(Maritz.MMS.Entities.PointsBank.ParticipantIdentity participantIdentity)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                // A blank identifier fails with PARTICIPANT_ERROR, and a null identity throws
                // here.
                if (!string.IsNullOrWhiteSpace(participantIdentity.accountIdentifier))
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
                else
                {
                    returnServiceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, new System.Collections.Generic.Dictionary<string, string>(), true);
                    MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("CancelPoints - Missing AccountIdentifier(s)", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, "Missing AccountIdentifier(s)", Maritz.MMS.Entities.Performance.Severity.Error);
                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will build the request for the MELNEVEX Cancel points search
        /// </summary>
        /// <param name="searchOptions">The MARS Cancel point search options which needs to be sent to MELNEVEX</param>
        /// <param name="appData">Used for logging</param>
        /// <returns>The request structure with all fields filled.</returns>
        private CancelPointsRequest BuildCancelPointsRequest(Maritz.MMS.Entities.PointsBank.CancelPointsSearchOptions searchOptions, ApplicationData appData)
        {
            CancelPointsRequest cancelPointsRequest = null;
            try
            {
                cancelPointsRequest = new CancelPointsRequest();
                // No null checks: cancelDetails, cancelOrderInformation and cancelInformation must
                // all be present. Otherwise a NullReferenceException goes up to the wrapper as
                // PROCESS_FAILURE.
                cancelPointsRequest.AccountNumber = searchOptions.participantIdentity.accountIdentifier;
                cancelPointsRequest.OriginalOrderNumber = searchOptions.cancelDetails.cancelOrderInformation.originalOrderId;
                cancelPointsRequest.OrderNumber = searchOptions.cancelDetails.cancelOrderInformation.currentOrderId;
                // A null pointAmount converts to 0, as for returns; the amount travels in the
                // field named PointReturnAmount.
                cancelPointsRequest.PointReturnAmount = Convert.ToInt32(searchOptions.cancelDetails.cancelInformation.pointAmount);
                cancelPointsRequest.InvoiceNumber = searchOptions.cancelDetails.cancelInformation.invoiceId;
                // The cancel names the earlier transaction by the reference code the caller
                // supplied.
                cancelPointsRequest.OriginalTransactionNumber = searchOptions.cancelDetails.cancelInformation.originalTransactionReferenceCode;
            }
            catch
            {
                throw;
            }
            return cancelPointsRequest;
        }

        /// <summary>
        /// This function will invoke the MELNEVEX and get the response for the key. It will process and convert the MELNEVEX response into MARS format.
        /// </summary>
        /// <param name="pCancelPointsRequest">The Request stucture to be sent to MELNEVEX</param>
        /// <param name="cancelPointResponse">The ref parameter that will provide the response</param>
        private void ProcessCancelPointsResponse(CancelPointsRequest pCancelPointsRequest, ApplicationData appData, ref Maritz.MMS.Entities.PointsBank.CancelPointsSearchResult cancelPointResponse)
        {
            try
            {
                ServiceStatus serviceStatus;
                CancelPointsResponse melnevexCancelPointsResponse = InvokeMELNEVEXForCancelPoint(pCancelPointsRequest, appData, out serviceStatus);
                // A failed transport or parse passes its status through, and cancelDetails stays
                // unset.
                if (serviceStatus.StatusCode == GetStatusCodeFromErrorMessage(ErrorFields.SUCCESS))
                {
                    // cancelDetails is set to an empty object whenever the transport succeeded,
                    // whatever the reply says.
                    cancelPointResponse.cancelDetails = new Maritz.MMS.Entities.PointsBank.CancelDetails();
                    if (melnevexCancelPointsResponse != null)
                    {
                        // Only a reply with Error == false yields a transaction reference and
                        // SUCCESS. A null reply leaves the status unset.
                        if (melnevexCancelPointsResponse.Error == false)
                        {
                            cancelPointResponse.transactionInformation = new Maritz.MMS.Entities.PointsBank.TransactionInformation();
                            cancelPointResponse.transactionInformation.transactionReferenceCode = melnevexCancelPointsResponse.TransactionNumber;
                            cancelPointResponse.status = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
                        }
                        else
                        {
                            cancelPointResponse.status = GetMarsStatusFromMELNEVEXResponse(melnevexCancelPointsResponse.ErrorCode.ToString(), melnevexCancelPointsResponse.ErrorMessage.ToString());
                        }
                    }
                }
                else
                {
                    cancelPointResponse.status = serviceStatus;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function polls the MELNEVEX to cancel pending orders
        /// </summary>
        /// <param name="cancelPointRequest">Request object to be passed to the MELNEVEX</param>
        /// <param name="serviceCallStatus">To show the details of any exceptions thrown while invoking external service.</param>
        /// <returns>CancelPointsResponse from MELNEVEX after parsing the response</returns> 
        private CancelPointsResponse InvokeMELNEVEXForCancelPoint(CancelPointsRequest cancelPointRequest, ApplicationData appData, out ServiceStatus serviceCallStatus)
        {
            CancelPointsResponse melnevexCancelPointsResponse = null;
            string rawResponse = string.Empty;
            serviceCallStatus = new ServiceStatus();

            string url = string.Empty;
            string requestJson = string.Empty;

            if (System.Configuration.ConfigurationManager.AppSettings["ReturnPointsUri"] != null)
            {
                url = System.Configuration.ConfigurationManager.AppSettings["ReturnPointsUri"];
            }
            try
            {
                
                // The provider event is created and stored before the request is serialized and
                // sent.
                InitializeProviderEvent(marsEvent, "ReturnPoints");

                requestJson = serializer.Serialize(cancelPointRequest);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Sending ReturnPoints request to MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, requestJson, Maritz.MMS.Entities.Performance.Severity.Information);
                providerEvent.StartDateTime = System.DateTime.Now;
                rawResponse = GetMELNEVEXResponseFromRequest(cancelPointRequest, url);
                // The reply is read into CancelPointsResponse, and only its declared properties
                // are filled.
                melnevexCancelPointsResponse = serializer.Deserialize<CancelPointsResponse>(rawResponse);
                UpdateProviderEvent(Mode.Response);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("Received ReturnPoints Response from MELNEVEX", providerEvent, System.AppDomain.CurrentDomain.FriendlyName, rawResponse, Maritz.MMS.Entities.Performance.Severity.Information);
                serviceCallStatus = PopulateStatus(ErrorFields.SUCCESS, new System.Collections.Generic.Dictionary<string, string>(), true);
            }
            catch (WebException webSlErr)
            {
                UpdateProviderEvent(Mode.Error);
                // A timeout maps to TIMEOUT; every other web failure maps to SUBSYTEM_EXCEPTION.
                if (webSlErr != null && webSlErr.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.TIMEOUT, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                else
                {
                    serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                }
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, webSlErr, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            catch (Exception e)
            {
                UpdateProviderEvent(Mode.Error);
                serviceCallStatus = PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, new System.Collections.Generic.Dictionary<string, string>(), true);
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, System.AppDomain.CurrentDomain.FriendlyName, Maritz.MMS.Entities.Performance.Severity.Error);
            }
            return melnevexCancelPointsResponse;
        }

        /// <summary>
        /// This function will create the event to capture the logs.
        /// </summary>
        /// <param name="serviceCode">Service code to capture the service configgured for current service invocation</param>
        /// <param name="clientName">Name of the clientdatabase for client</param>
        /// <param name="parentEvent">Parent Event whose child events needs to be generated</param>
        /// <returns>MMSEvent</returns>
        private IEvent InitializeEvent(string serviceCode, string clientName, IEvent parentEvent)
        {
            IEvent returnEvent = null;
            try
            {
                returnEvent = new MMSEvent();
                // The as-cast gives null for a parent that is not an MMSEvent, which leaves the
                // child without a parent link.
                returnEvent.ParentEvent = parentEvent as MMSEvent;
                // A new GUID is generated on each call, so every outbound call has its own event
                // id.
                returnEvent.EventID = System.Guid.NewGuid();
                // Copying the parent's TransactionID groups the child with the caller's
                // transaction; a null parent throws here.
                returnEvent.TransactionID = parentEvent.TransactionID;
                // The service id is looked up from the dotted code, for example
                // MELNEVEX.RedeemPoints.
                returnEvent.ServiceID = MarsFramework.Helpers.EventServiceHelper.GetServiceIdFromServiceCode(serviceCode);
                // clientName comes from marsEvent in InitializeProviderEvent, so the child shares
                // the caller's client.
                returnEvent.ClientName = clientName;
                returnEvent.StartDateTime = System.DateTime.Now;
                // Starts in Request mode; UpdateProviderEvent later switches it to Response or
                // Error.
                returnEvent.Mode = Mode.Request;
            }
            catch
            {
                throw;
            }
            return returnEvent;
        }

        /// <summary>
        /// This method will be used to create the event for capturing the calls made to external service provider.
        /// </summary>
        /// <param name="parentEvent">Parent event for whose to be made</param>
        private void InitializeProviderEvent(IEvent parentEvent, string operationName)
        {
            try
            {
                //Create External Event
                string providerCode = "MELNEVEX";
                // The service code is built as "MELNEVEX." plus the operation name; for example,
                // "RedeemPoints" gives "MELNEVEX.RedeemPoints". This relies on marsEvent already
                // being set by the public operation.
                providerEvent = InitializeEvent(providerCode + "." + operationName, marsEvent.ClientName, parentEvent);
                MMSEvent melnevexProviderEvent = providerEvent as MMSEvent;
                // Stores the event in Request mode before the call, so the attempt is on record
                // before any reply arrives.
                MarsFramework.Helpers.EventServiceHelper.CreateEvent(melnevexProviderEvent);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function will update the event which has been initiated earlier.
        /// </summary>
        /// <param name="mode">The mode to set on the event</param>
        private void UpdateProviderEvent(Mode mode)
        {
            try
            {
                // The end time is taken once the reply has been parsed or the failure caught;
                // StartDateTime was reset just before sending.
                providerEvent.EndDateTime = System.DateTime.Now;
                providerEvent.Mode = mode;
                MMSEvent melnevexProviderEvent = providerEvent as MMSEvent;
                // The same event object, with the same EventID, goes to CreateEvent a second time,
                // now carrying the end time and the final mode.
                MarsFramework.Helpers.EventServiceHelper.CreateEvent(melnevexProviderEvent);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method will be used to create the instance of the service status.
        /// </summary>
        /// <param name="errorMessage">The ErrorFields message</param>
        /// <param name="parameters">The replaced list if any.</param>
        /// <param name="populateDetailedMessage">Need to populate the detailed message</param>
        /// <returns>ServiceStatus for the code</returns>
        private Maritz.MMS.Entities.Core.ServiceStatus PopulateStatus(string errorMessage, System.Collections.Generic.Dictionary<string, string> parameters, bool populateDetailedMessage)
        {
            int errorCode = 0;
            ServiceStatus returnServiceStatus = null;
            try
            {
                returnServiceStatus = new ServiceStatus();
                // DetailedMessage always starts as an empty collection, so callers such as
                // GetMarsStatusFromMELNEVEXResponse can add to it directly.
                returnServiceStatus.DetailedMessage = new System.Collections.ObjectModel.Collection<string>();
                // The ErrorFields string is expected as code|detail|message. For example, "7|Call
                // to {ExternalServiceCallName} failed|Failure" yields code 7, a detail template
                // and a status message.
                string[] messageAndParameters = errorMessage.Split('|');
                if (messageAndParameters.Length > 0)
                {
                    // A non-numeric first segment gives a status code of 0.
                    returnServiceStatus.StatusCode = int.TryParse(messageAndParameters[0], out errorCode) ? errorCode : 0;
                    // When this is false the detail segment is skipped, and callers such as
                    // GetMarsStatusFromMELNEVEXResponse add their own detail text instead.
                    if (populateDetailedMessage)
                    {
                        // Reads the second segment; a string with fewer than two segments throws
                        // IndexOutOfRangeException here.
                        string msgRaw = messageAndParameters[1];
                        if (parameters != null)
                        {
                            // Each key is replaced where it appears inside braces, and then all
                            // braces are stripped. For example, "Call to {ExternalServiceCallName}
                            // failed" with ExternalServiceCallName=MELNEVEX becomes "Call to
                            // MELNEVEX failed". With a null or empty dictionary the loop does not
                            // run, so braces stay in the text.
                            foreach (var item in parameters)
                            {
                                // string.Format("{0}", key) is just the key itself, so the key
                                // text is replaced wherever it occurs, braced or not.
                                msgRaw = msgRaw.Replace(string.Format("{0}", item.Key), item.Value);
                                // Runs inside the loop, so after the first key every brace in the
                                // text is already gone; later keys match bare text only.
                                msgRaw = msgRaw.Replace("{", "");
                                msgRaw = msgRaw.Replace("}", "");
                            }
                        }
                        returnServiceStatus.DetailedMessage.Add(msgRaw);
                    }
                    // Read whether or not populateDetailedMessage is set, so every ErrorFields
                    // string passed in needs at least three segments.
                    returnServiceStatus.StatusMessage = messageAndParameters[2];

                }
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This method will be used to create the instance of the service status with the display message.
        /// </summary>
        /// <param name="errorMessage">The ErrorFields message</param>
        /// <param name="parameters">The replaced list if any.</param>
        /// <param name="populateDetailedMessage">Need to populate the detailed message</param>
        /// <param name="displayMessage">The display message to be shown if any required.</param>
        /// <returns>ServiceStatus for the code</returns>
        private Maritz.MMS.Entities.Core.ServiceStatus PopulateStatus(string errorMessage, System.Collections.Generic.Dictionary<string, string> parameters, bool populateDetailedMessage, string displayMessage)
        {
            ServiceStatus returnServiceStatus = null;
            try
            {
                // The three-argument overload builds the status; this one only adds the display
                // text on top.
                returnServiceStatus = PopulateStatus(errorMessage, parameters, populateDetailedMessage);
                returnServiceStatus.DisplayMessage = displayMessage;
            }
            catch
            {
                throw;
            }
            return returnServiceStatus;
        }

        /// <summary>
        /// This function will provide the status code for the message provided.
        /// </summary>
        /// <param name="errorMessage">The pipe separated message for which we need to find the numeric status error code</param>
        /// <returns>The numeric status code for the message</returns>
        private long GetStatusCodeFromErrorMessage(string errorMessage)
        {
            long statusCode = 0;
            try
            {
                // Blank or null input returns 0 without splitting.
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    string[] messageAndParameters = errorMessage.Split('|');
                    if (messageAndParameters.Length > 0)
                    {
                        // TryParse sets the value to 0 when parsing fails, so a non-numeric code
                        // also gives 0. The long result compares equal to an int StatusCode
                        // holding the same value.
                        long.TryParse(messageAndParameters[0], out statusCode);
                    }
                }
            }
            catch
            {
                throw;
            }
            return statusCode;
        }

        /// <summary>
        /// This function send the requese to MELNEVEX for the request type passed as parameter. 
        /// </summary>
        /// <param name="melnevexRequest">The request to be sent to MELNEVEX.</param>
        /// <param name="uri">The service uri which needs to called to ge the response for requested operation</param>
        /// <returns>Raw response from external service</returns>
        private string GetMELNEVEXResponseFromRequest(MELNEVEXGenericRequest melnevexRequest, string uri)
        {
            System.Net.HttpWebRequest httpWReq = null;
            Stream hwdStream = null;
            string encodedString = string.Empty;
            WebResponse webResponse = null;
            StreamReader readStream = null;
            int timeOut = 100000;
            // This value is in milliseconds, as HttpWebRequest.Timeout expects. When the setting
            // is absent, HttpWebRequest's own default of 100 seconds holds.
            if (System.Configuration.ConfigurationManager.AppSettings["TimeOut"] != null)
            {
                // A non-numeric TimeOut makes Convert.ToInt32 throw before the try, and the
                // caller's general catch reports it as SUBSYTEM_EXCEPTION.
                timeOut = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["TimeOut"]);
            }
            try
            {
                // JavaScriptSerializer writes the runtime type, so properties declared on derived
                // request types such as RedeemPointsRequest appear in the body, not only those of
                // MELNEVEXGenericRequest.
                string jsonRequest = serializer.Serialize(melnevexRequest);
                // The cast holds for http and https URIs; other schemes produce other request
                // types and an InvalidCastException.
                httpWReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uri);
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                // ContentLength must equal the bytes actually written. StreamWriter over a stream
                // writes UTF-8 without a byte-order mark, which matches these bytes, so changing
                // either encoding would break the length.
                byte[] data = encoding.GetBytes(jsonRequest);
                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/json";
                httpWReq.ContentLength = data.Length;
                // The timeout covers GetRequestStream and GetResponse; when it expires, a
                // WebException is raised with status Timeout.
                httpWReq.Timeout = timeOut;
                
                // Disposing the writer also closes the request stream, which completes the upload
                // before the response is requested.
                using (var streamWriter = new StreamWriter(httpWReq.GetRequestStream()))
                {
                    streamWriter.Write(jsonRequest);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                // GetResponse throws WebException for non-success HTTP statuses as well as for
                // network failures.
                webResponse = httpWReq.GetResponse();
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    // Reads the whole body as text. StreamReader detects the encoding from a
                    // byte-order mark and otherwise assumes UTF-8.
                    encodedString = reader.ReadToEnd();
                    
                }
                
            }
            catch (WebException webEx)
            {
                // An HTTP error status still carries a response, closed below with the others.
                webResponse = webEx.Response;
                // Rethrowing lets the caller inspect WebException.Status and choose between
                // TIMEOUT and SUBSYTEM_EXCEPTION.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (hwdStream != null)
                {
                    hwdStream.Close();
                }
                if (readStream != null)
                {
                    readStream.Close();
                }
                if (webResponse != null)
                {
                    // Closing the response releases its connection, both after a normal reply and
                    // after an HTTP error that carried a response.
                    webResponse.Close();
                }
            }
            return encodedString;
        }

        /// <summary>
        /// This function will convert the MELNEVEX response code into MARS status structure.
        /// </summary>
        /// <param name="errorCode">The MELNEVEX errorcode</param>
        /// <param name="message">The MELNEVEX error message to be added to the detailed message</param>
        /// <returns>Converted MARS status code.</returns>
        private Maritz.MMS.Entities.Core.ServiceStatus GetMarsStatusFromMELNEVEXResponse(string errorCode, string message)
        {
            Maritz.MMS.Entities.Core.ServiceStatus serviceStatus = null;
            try
            {
                // Matching is on exact text, so "01" or " 1" falls to the default case.
                switch (errorCode)
                {
                    case "1"://Validation Error - From RS Validation Matrix
                        // With populateDetailedMessage false the template detail is left out, so
                        // DetailedMessage holds only the service's own message.
                        serviceStatus = PopulateStatus(ErrorFields.PARTICIPANT_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                    case "2"://Consider as insufficient amount for payment
                        serviceStatus = PopulateStatus(ErrorFields.PAYMENT_POINTS_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                    // Codes "3" and "5" produce the same PAYMENT_ERROR status; only the message
                    // text tells them apart.
                    case "3":
                        serviceStatus = PopulateStatus(ErrorFields.PAYMENT_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                    case "4":
                        // Even under FAILOVER_SUCCESS, callers reach this only through their Error
                        // branch, so no transaction information or participant data is filled
                        // alongside it.
                        serviceStatus = PopulateStatus(ErrorFields.FAILOVER_SUCCESS, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                    case "5":
                        serviceStatus = PopulateStatus(ErrorFields.PAYMENT_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                    // "99" and any code not listed give the same UNKNOWN_ERROR result, with the
                    // service's message as the only detail.
                    case "99":
                        serviceStatus = PopulateStatus(ErrorFields.UNKNOWN_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                    default:
                        serviceStatus = PopulateStatus(ErrorFields.UNKNOWN_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;

                }
            }
            catch (Exception)
            {
                throw;
            }
            return serviceStatus;
        }

        ~MELNEVEXPointBankService()
        {
            // The finalizer passes false, so only the disposed flag changes when it runs.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize stops the finalizer from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposeManagedResources)
        {
            // The flag makes repeated calls harmless; neither mode releases any resource in this
            // method.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }


        /// <summary>
        /// This function is not implemented for MELNEVEX and reports the not implemented status
        /// </summary>
        /// <param name="searchOptions">The search options to Reverse points</param>
        /// <returns>ReversePointsSearchResult holding the not implemented status</returns>
        public Maritz.MMS.Entities.PointsBank.ReversePointsSearchResult ReversePoints(Maritz.MMS.Entities.PointsBank.ReversePointsSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.ReversePointsSearchResult ReversePointsResponse = null;
            try
            {
                // Set even though no outbound call happens, so the log entry below lands on the
                // caller's event.
                marsEvent = iEvent;
                ReversePointsResponse = new Maritz.MMS.Entities.PointsBank.ReversePointsSearchResult();
                // The result carries only the NOT_IMPLEMENTED status, and the options are never
                // read, so any input, including null, gives the same answer.
                ReversePointsResponse.status = PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);

                // The result object itself is passed as the log payload.
                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ReversePointsResponse", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, ReversePointsResponse, Maritz.MMS.Entities.Performance.Severity.Information);
            }
            catch
            {
                throw;
            }
            return ReversePointsResponse;
        }

        /// <summary>
        /// This function is not implemented for MELNEVEX and reports the not implemented status
        /// </summary>
        /// <param name="searchOptions">The search options to Issue points</param>
        /// <returns>IssuePointsSearchResult holding the not implemented status</returns>
        public Maritz.MMS.Entities.PointsBank.IssuePointsSearchResult IssuePoints(Maritz.MMS.Entities.PointsBank.IssuePointsSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.IssuePointsSearchResult IssuePointsResponse = null;
            try
            {
                // Assigned for the log entry below; no provider event is created on this path.
                marsEvent = iEvent;
                IssuePointsResponse = new Maritz.MMS.Entities.PointsBank.IssuePointsSearchResult();
                // Only the status is set; the issue options are ignored, so every request gives
                // the same NOT_IMPLEMENTED answer.
                IssuePointsResponse.status = PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);

                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("IssuePointsResponse", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, IssuePointsResponse, Maritz.MMS.Entities.Performance.Severity.Information);
            }
            catch
            {
                throw;
            }
            return IssuePointsResponse;
        }

        /// <summary>
        /// This function is not implemented for MELNEVEX and reports the not implemented status
        /// </summary>
        /// <param name="searchOptions">The search options for the transaction history</param>
        /// <returns>TransactionSearchResult holding the not implemented status</returns>
        public Maritz.MMS.Entities.PointsBank.TransactionSearchResult TransactionHistory(Maritz.MMS.Entities.PointsBank.TransactionSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.TransactionSearchResult TransactionHistoryResponse = null;
            try
            {
                // Assigned so that the log entry below lands on the caller's event.
                marsEvent = iEvent;
                TransactionHistoryResponse = new Maritz.MMS.Entities.PointsBank.TransactionSearchResult();
                // No history is fetched; the result holds only the NOT_IMPLEMENTED status.
                TransactionHistoryResponse.status = PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);

                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("TransactionHistoryResponse", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, TransactionHistoryResponse, Maritz.MMS.Entities.Performance.Severity.Information);
            }
            catch
            {
                throw;
            }
            return TransactionHistoryResponse;
        }

        /// <summary>
        /// This function is not implemented for MELNEVEX and reports the not implemented status
        /// </summary>
        /// <param name="searchOptions">The search options to Hold points</param>
        /// <returns>HoldPointsSearchResult holding the not implemented status</returns>
        public Maritz.MMS.Entities.PointsBank.HoldPointsSearchResult HoldPoints(Maritz.MMS.Entities.PointsBank.HoldPointsSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.HoldPointsSearchResult HoldPointsResponse = null;
            try
            {
                // Assigned so that the log entry below lands on the caller's event.
                marsEvent = iEvent;
                HoldPointsResponse = new Maritz.MMS.Entities.PointsBank.HoldPointsSearchResult();

                // No hold is placed; the result holds only the NOT_IMPLEMENTED status.
                HoldPointsResponse.status = PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);

                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("HoldPointsResponse", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, HoldPointsResponse, Maritz.MMS.Entities.Performance.Severity.Information);
            }
            catch
            {
                throw;
            }
            return HoldPointsResponse;
        }

        /// <summary>
        /// This function is not implemented for MELNEVEX and reports the not implemented status
        /// </summary>
        /// <param name="searchOptions">The search options for the status check</param>
        /// <returns>ServiceStausSearchResult holding the not implemented status</returns>
        public Maritz.MMS.Entities.PointsBank.ServiceStausSearchResult ServiceStatusCheck(Maritz.MMS.Entities.PointsBank.ServiceStatusCheckSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            Maritz.MMS.Entities.PointsBank.ServiceStausSearchResult ServiceStatusCheckResponse = null;
            try
            {
                // Assigned so that the log entry below lands on the caller's event.
                marsEvent = iEvent;
                ServiceStatusCheckResponse = new Maritz.MMS.Entities.PointsBank.ServiceStausSearchResult();

                // No status check is sent to the service; the result holds only the
                // NOT_IMPLEMENTED status.
                ServiceStatusCheckResponse.status = PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);

                MarsFramework.Helpers.EventServiceHelper.MakeLogEntry("ServiceStatusCheckResponse", marsEvent, System.AppDomain.CurrentDomain.FriendlyName, ServiceStatusCheckResponse, Maritz.MMS.Entities.Performance.Severity.Information);
            }
            catch
            {
                throw;
            }
            return ServiceStatusCheckResponse;
        }
        #endregion
    }
}
