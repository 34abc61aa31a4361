// Stand-in for the host framework's entity classes. It is not the real framework: it holds only
// the types and members that the points-bank plug-in uses.
using System;
using System.Collections.ObjectModel;
using Maritz.MMS.Entities.Core;
using Maritz.MMS.Entities.IndividualData;
using Maritz.MMS.Entities.Performance;
using Maritz.MMS.Entities.Performance.Interfaces;
using Maritz.MMS.Entities.UniversalContact;

namespace Maritz.MMS.Entities.Core
{
    public class ServiceStatus
    {
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }
        public Collection<string> DetailedMessage { get; set; }
        public string DisplayMessage { get; set; }
    }

    public class ApplicationData
    {
    }
}

namespace Maritz.MMS.Entities.Performance.Interfaces
{
    public interface IEvent
    {
        IEvent ParentEvent { get; set; }
        Guid EventID { get; set; }
        Guid TransactionID { get; set; }
        int ServiceID { get; set; }
        string ClientName { get; set; }
        DateTime StartDateTime { get; set; }
        DateTime EndDateTime { get; set; }
        Mode Mode { get; set; }
    }
}

namespace Maritz.MMS.Entities.Performance
{
    public enum Mode
    {
        Request,
        Response,
        Error
    }

    public enum Severity
    {
        Information,
        Error
    }

    public class MMSEvent : IEvent
    {
        public IEvent ParentEvent { get; set; }
        public Guid EventID { get; set; }
        public Guid TransactionID { get; set; }
        public int ServiceID { get; set; }
        public string ClientName { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public Mode Mode { get; set; }
    }
}

namespace Maritz.MMS.Entities.UniversalContact
{
    public enum PhoneType
    {
        Business,
        Home,
        Mobile
    }

    public class ContactName
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string middleInitial { get; set; }
    }

    public class Address
    {
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string city { get; set; }
        public string stateProvince { get; set; }
        public string postalCode { get; set; }
        public string countryCode { get; set; }
    }

    public class ContactNumber
    {
        public string phoneNumber { get; set; }
        public PhoneType phoneType { get; set; }
    }
}

namespace Maritz.MMS.Entities.Participant
{
    public class ParticipantDemographics
    {
        public ContactName contactName { get; set; }
        public string emailAddress { get; set; }
        public Collection<Address> addresses { get; set; }
        public Collection<ContactNumber> contactNumbers { get; set; }
    }
}

namespace Maritz.MMS.Entities.IndividualData
{
    public class IndividualInformation
    {
        public Maritz.MMS.Entities.Participant.ParticipantDemographics contactInformation { get; set; }
    }
}

// The plug-in imports these two namespaces and takes nothing from them; a namespace shows in
// the built assembly only through a type, so each holds an empty internal one.
namespace Maritz.MMS.Entities.Reporting
{
    internal class NamespaceMarker { }
}

namespace Maritz.MMS.Entities.StagingData
{
    internal class NamespaceMarker { }
}

namespace Maritz.MMS.Entities.PointsBank
{
    public class ParticipantIdentity
    {
        public string accountIdentifier { get; set; }
    }

    public class ParticipantPointBalance
    {
        public string pointBalance { get; set; }
        public string pointCurrency { get; set; }
    }

    public class ParticipantConfigurations
    {
        public bool allowRedemption { get; set; }
    }

    public class Participant
    {
        public ParticipantIdentity participantIdentity { get; set; }
        public ParticipantPointBalance pointBalance { get; set; }
        public ParticipantConfigurations participantConfigurations { get; set; }
        public IndividualInformation contactInformation { get; set; }
    }

    public class TransactionInformation
    {
        public string transactionReferenceCode { get; set; }
    }

    public class OrderInformation
    {
        public string currentOrderId { get; set; }
        public string originalOrderId { get; set; }
    }

    public class RedemptionInformation
    {
        public decimal? pointAmount { get; set; }
        public string invoiceId { get; set; }
    }

    public class ReturnInformation
    {
        public decimal? pointAmount { get; set; }
        public string invoiceId { get; set; }
        public string originalTransactionReferenceCode { get; set; }
    }

    public class RedemptionDetails
    {
        public OrderInformation orderInformation { get; set; }
        public RedemptionInformation redemptionInformation { get; set; }
    }

    public class ReturnDetails
    {
        public ReturnInformation returnInformation { get; set; }
        public OrderInformation returnOrderInformation { get; set; }
    }

    public class CancelDetails
    {
        public ReturnInformation cancelInformation { get; set; }
        public OrderInformation cancelOrderInformation { get; set; }
    }

    public class RedeemPointsSearchOptions
    {
        public ParticipantIdentity participantIdentity { get; set; }
        public RedemptionDetails redemptionDetails { get; set; }
    }

    public class ReturnPointsSearchOptions
    {
        public ParticipantIdentity participantIdentity { get; set; }
        public ReturnDetails returnDetails { get; set; }
    }

    public class CancelPointsSearchOptions
    {
        public ParticipantIdentity participantIdentity { get; set; }
        public CancelDetails cancelDetails { get; set; }
    }

    public class ReversePointsSearchOptions { }
    public class IssuePointsSearchOptions { }
    public class TransactionSearchOptions { }
    public class HoldPointsSearchOptions { }
    public class ServiceStatusCheckSearchOptions { }

    public class AccountInfoSearchResult
    {
        public Participant participant { get; set; }
        public ServiceStatus status { get; set; }
    }

    public class DemographicsSearchResult
    {
        public Participant participant { get; set; }
        public ServiceStatus status { get; set; }
    }

    public class PointBalanceSearchResult
    {
        public Participant participant { get; set; }
        public ServiceStatus status { get; set; }
    }

    public class RedeemPointsSearchResult
    {
        public TransactionInformation transactionInformation { get; set; }
        public ServiceStatus status { get; set; }
    }

    public class ReturnPointsSearchResult
    {
        public ReturnDetails returnDetails { get; set; }
        public TransactionInformation transactionInformation { get; set; }
        public ServiceStatus status { get; set; }
    }

    public class CancelPointsSearchResult
    {
        public CancelDetails cancelDetails { get; set; }
        public TransactionInformation transactionInformation { get; set; }
        public ServiceStatus status { get; set; }
    }

    public class ReversePointsSearchResult { public ServiceStatus status { get; set; } }
    public class IssuePointsSearchResult { public ServiceStatus status { get; set; } }
    public class TransactionSearchResult { public ServiceStatus status { get; set; } }
    public class HoldPointsSearchResult { public ServiceStatus status { get; set; } }
    public class ServiceStausSearchResult { public ServiceStatus status { get; set; } }
}
