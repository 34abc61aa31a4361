/*
 * Builds the inputs the tests pass to the points bank. Data wraps any options object with a fresh
 * host event. Identity, Redemption, Return and Cancel build typed search options around an account
 * string. Return and Cancel share the same amount and order fixtures. Code turns an ErrorFields
 * entry into the number a ServiceStatus carries.
 */
using System;
using Maritz.MMS.Entities.Core;
using Maritz.MMS.Entities.Performance;
using Maritz.MMS.Entities.PointsBank;
using MarsFramework.Entities;

namespace MELNEVEX.Tests
{
    /// <summary>
    /// What the host hands the plug-in: one call's data with the host's event, and the options.
    /// </summary>
    internal static class Host
    {
        public static ImplementationDataObject Data(object options)
        {
            // Fresh GUIDs on each call give every call its own event and transaction IDs, so no
            // two tests share them.
            MMSEvent hostEvent = new MMSEvent { EventID = Guid.NewGuid(), TransactionID = Guid.NewGuid(), ClientName = "Tests" };
            return new ImplementationDataObject { MethodData = options, appData = new ApplicationData(), iEvent = hostEvent };
        }

        public static ParticipantIdentity Identity(string account)
        {
            return new ParticipantIdentity { accountIdentifier = account };
        }

        /// <summary>
        /// The amount is nullable so a test can leave it out, and the order and invoice defaults
        /// let most callers pass only an account and an amount.
        /// </summary>
        public static RedeemPointsSearchOptions Redemption(string account, decimal? amount, string order = "ORD-1", string invoice = "INV-1")
        {
            RedemptionDetails details = new RedemptionDetails
            {
                orderInformation = new OrderInformation { currentOrderId = order },
                redemptionInformation = new RedemptionInformation { pointAmount = amount, invoiceId = invoice }
            };
            return new RedeemPointsSearchOptions { participantIdentity = Identity(account), redemptionDetails = details };
        }

        public static ReturnPointsSearchOptions Return(string account, decimal amount)
        {
            return new ReturnPointsSearchOptions { participantIdentity = Identity(account), returnDetails = new ReturnDetails { returnInformation = Returned(amount), returnOrderInformation = Order() } };
        }

        public static CancelPointsSearchOptions Cancel(string account, decimal amount)
        {
            return new CancelPointsSearchOptions { participantIdentity = Identity(account), cancelDetails = new CancelDetails { cancelInformation = Returned(amount), cancelOrderInformation = Order() } };
        }

        /// <summary>
        /// The status code of an ErrorFields entry.
        /// </summary>
        public static int Code(string errorField)
        {
            // Reads the text before the first '|' as an integer, so an entry such as "404|Not
            // found" gives 404, and a non-numeric prefix throws a FormatException.
            return int.Parse(errorField.Split('|')[0]);
        }

        private static ReturnInformation Returned(decimal amount)
        {
            // The fixed reference code and invoice mean every return or cancel points at the same
            // earlier transaction.
            return new ReturnInformation { pointAmount = amount, invoiceId = "INV-2", originalTransactionReferenceCode = "MX000001" };
        }

        private static OrderInformation Order()
        {
            // The original order is ORD-1, the default order of Redemption.
            return new OrderInformation { currentOrderId = "ORD-2", originalOrderId = "ORD-1" };
        }
    }
}
