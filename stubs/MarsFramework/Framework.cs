// Stand-in for the host framework that loads the points-bank plug-in. It is not the real
// framework: it holds only the types and members that the plug-in uses, and writes each log
// entry and event as one line to standard error.
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Maritz.MMS.Entities.Core;
using Maritz.MMS.Entities.Performance;
using Maritz.MMS.Entities.Performance.Interfaces;
using Maritz.MMS.Entities.PointsBank;
using MarsFramework.Entities;

namespace MarsFramework.Interfaces
{
    public interface IImpl
    {
    }

    /// <summary>
    /// The operations the host calls on a points-bank provider.
    /// </summary>
    public interface IPointsBankImpl
    {
        AccountInfoSearchResult AccountInfo(ImplementationDataObject data);
        DemographicsSearchResult Demographics(ImplementationDataObject data);
        PointBalanceSearchResult PointBalance(ImplementationDataObject data);
        RedeemPointsSearchResult RedeemPoints(ImplementationDataObject data);
        ReturnPointsSearchResult ReturnPoints(ImplementationDataObject data);
        CancelPointsSearchResult CancelPoints(ImplementationDataObject data);
        ReversePointsSearchResult ReversePoints(ImplementationDataObject data);
        IssuePointsSearchResult IssuePoints(ImplementationDataObject data);
        TransactionSearchResult TransactionHistory(ImplementationDataObject data);
        HoldPointsSearchResult HoldPoints(ImplementationDataObject data);
        ServiceStausSearchResult ServiceStatusCheck(ImplementationDataObject data);
    }
}

namespace MarsFramework.Entities
{
    /// <summary>
    /// One call's data: the operation's options, the application data and the host's event.
    /// </summary>
    public class ImplementationDataObject
    {
        public object MethodData { get; set; }
        public ApplicationData appData { get; set; }
        public IEvent iEvent { get; set; }
    }
}

namespace MarsFramework.Helpers
{
    public static class EventServiceHelper
    {
        private static readonly JavaScriptSerializer serializer = new JavaScriptSerializer();
        private static readonly Dictionary<string, int> serviceIds = new Dictionary<string, int>();

        public static void MakeLogEntry(string title, IEvent iEvent, Exception exception, string appDomainName, Severity severity)
        {
            Write(title, iEvent, appDomainName, exception.GetType().Name + ": " + exception.Message, severity);
        }

        public static void MakeLogEntry(string title, IEvent iEvent, string appDomainName, object payload, Severity severity)
        {
            Write(title, iEvent, appDomainName, payload as string ?? serializer.Serialize(payload), severity);
        }

        public static void CreateEvent(MMSEvent mmsEvent)
        {
            Console.Error.WriteLine("event {0} of transaction {1}: service {2}, client {3}, mode {4}, start {5:o}, end {6:o}",
                mmsEvent.EventID, mmsEvent.TransactionID, mmsEvent.ServiceID, mmsEvent.ClientName, mmsEvent.Mode, mmsEvent.StartDateTime, mmsEvent.EndDateTime);
        }

        /// <summary>
        /// Numbers each service code in the order it is first seen.
        /// </summary>
        public static int GetServiceIdFromServiceCode(string serviceCode)
        {
            lock (serviceIds)
            {
                int serviceId;
                if (!serviceIds.TryGetValue(serviceCode, out serviceId))
                {
                    serviceId = serviceIds.Count + 1;
                    serviceIds.Add(serviceCode, serviceId);
                }
                return serviceId;
            }
        }

        private static void Write(string title, IEvent iEvent, string appDomainName, string text, Severity severity)
        {
            string eventText = iEvent == null ? "no event" : "event " + iEvent.EventID + " of transaction " + iEvent.TransactionID;
            Console.Error.WriteLine("{0} [{1}] {2} ({3}): {4}", severity, appDomainName, title, eventText, text);
        }
    }
}
