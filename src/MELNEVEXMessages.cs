namespace MELNEVEX
{
    /// <summary>
    /// The part every request to the MELNEVEX points service carries.
    /// </summary>
    public class MELNEVEXGenericRequest
    {
        public string AccountNumber { get; set; }
    }

    public class AccountInfoRequest : MELNEVEXGenericRequest
    {
    }

    public class DemographicsRequest : MELNEVEXGenericRequest
    {
    }

    public class RedeemPointsRequest : MELNEVEXGenericRequest
    {
        public string OrderNumber { get; set; }
        public int PointRedemptionAmount { get; set; }
        public string InvoiceNumber { get; set; }
    }

    /// <summary>
    /// Returns and cancellations are both posted to the ReturnPoints service.
    /// </summary>
    public class ReturnPointsRequest : MELNEVEXGenericRequest
    {
        public int PointReturnAmount { get; set; }
        public string InvoiceNumber { get; set; }
        public string OriginalTransactionNumber { get; set; }
        public string OriginalOrderNumber { get; set; }
        public string OrderNumber { get; set; }
    }

    /// <summary>
    /// Adds no members, so a cancellation body is identical to a return body on the wire.
    /// </summary>
    public class CancelPointsRequest : ReturnPointsRequest
    {
    }

    public class Account
    {
        public string AccountNumber { get; set; }
        public int PointBalance { get; set; }
        public decimal PointDollarValue { get; set; }
        public bool AllowRedeem { get; set; }
    }

    public class Participant
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleInitial { get; set; }
        public string EmailAddress { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string DayPhoneNumber { get; set; }
        public string NightPhoneNumber { get; set; }
        public string MobilePhoneNumber { get; set; }
    }

    /// <summary>
    /// The part every reply of the MELNEVEX points service carries.
    /// </summary>
    public class MELNEVEXGenericResponse
    {
        public bool Error { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PointBalanceResponse : MELNEVEXGenericResponse
    {
        public Account Account { get; set; }
    }

    /// <summary>
    /// The AccountInfo service's reply; PointBalance reads the same reply for its Account.
    /// </summary>
    public class AccountInfoResponse : PointBalanceResponse
    {
        public Participant Participant { get; set; }
    }

    public class DemographicsResponse : MELNEVEXGenericResponse
    {
        public Participant Participant { get; set; }
        public string AccountNumber { get; set; }
    }

    public class RedeemPointsResponse : MELNEVEXGenericResponse
    {
        public string TransactionNumber { get; set; }
    }

    public class ReturnPointsResponse : MELNEVEXGenericResponse
    {
        public string TransactionNumber { get; set; }
    }

    public class CancelPointsResponse : ReturnPointsResponse
    {
    }
}
