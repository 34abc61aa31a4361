// The host's part, and no more: builds one operation's options from the command line, calls the
// plug-in through IPointsBankImpl as the host does, and prints the result as JSON.
using System;
using System.Web.Script.Serialization;
using Maritz.MMS.Entities.Core;
using Maritz.MMS.Entities.Performance;
using Maritz.MMS.Entities.PointsBank;
using MarsFramework.Entities;
using MarsFramework.Interfaces;
using MELNEVEX;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Positions are fixed: AMOUNT is the third argument, ORDER the fourth, INVOICE the fifth,
        /// and so on; an operation that does not use a position simply ignores it.
        /// </summary>
        private const string Usage = @"usage: Example OPERATION ACCOUNT [AMOUNT ORDER INVOICE [ORIGINAL-TRANSACTION ORIGINAL-ORDER]]
  AccountInfo | Demographics | PointBalance ACCOUNT
  RedeemPoints ACCOUNT AMOUNT ORDER INVOICE
  ReturnPoints | CancelPoints ACCOUNT AMOUNT ORDER INVOICE ORIGINAL-TRANSACTION ORIGINAL-ORDER
  ReversePoints | IssuePoints | TransactionHistory | HoldPoints | ServiceStatusCheck";

        public static int Main(string[] args)
        {
            IPointsBankImpl bank = new MELNEVEXPointBankService();
            // With no arguments the operation is empty, so it falls to the default case, which
            // prints the usage and exits with 2.
            string operation = args.Length > 0 ? args[0] : string.Empty;
            ParticipantIdentity identity = new ParticipantIdentity { accountIdentifier = Argument(args, 1) };
            // Parsed whenever a third argument exists, using the current culture; a value that is
            // not a number throws FormatException before any bank call. Example: "300" gives 300m,
            // and a missing argument gives null.
            decimal? amount = args.Length > 2 ? decimal.Parse(args[2]) : (decimal?)null;
            // Built for every operation from the fixed positions; a missing position stays null.
            // Example: "RedeemPoints 100002 300 ORD1 INV1" sets currentOrderId to ORD1 and leaves
            // originalOrderId null.
            OrderInformation order = new OrderInformation { currentOrderId = Argument(args, 3), originalOrderId = Argument(args, 6) };
            // Returns and cancellations both use this one object, and INVOICE also feeds the
            // redemption built below.
            ReturnInformation returned = new ReturnInformation { pointAmount = amount, invoiceId = Argument(args, 4), originalTransactionReferenceCode = Argument(args, 5) };
            object result;
            switch (operation)
            {
                case "AccountInfo":
                    result = bank.AccountInfo(Data(identity));
                    break;
                case "Demographics":
                    result = bank.Demographics(Data(identity));
                    break;
                case "PointBalance":
                    result = bank.PointBalance(Data(identity));
                    break;
                case "RedeemPoints":
                    // The redemption shares the order object, so originalOrderId is also filled in
                    // whenever a seventh argument is given.
                    RedemptionDetails redemption = new RedemptionDetails { orderInformation = order, redemptionInformation = new RedemptionInformation { pointAmount = amount, invoiceId = Argument(args, 4) } };
                    result = bank.RedeemPoints(Data(new RedeemPointsSearchOptions { participantIdentity = identity, redemptionDetails = redemption }));
                    break;
                case "ReturnPoints":
                    ReturnDetails returnDetails = new ReturnDetails { returnInformation = returned, returnOrderInformation = order };
                    result = bank.ReturnPoints(Data(new ReturnPointsSearchOptions { participantIdentity = identity, returnDetails = returnDetails }));
                    break;
                case "CancelPoints":
                    // Differs from a return only in its wrapper types; the amount, invoice and
                    // original references are the same.
                    CancelDetails cancelDetails = new CancelDetails { cancelInformation = returned, cancelOrderInformation = order };
                    result = bank.CancelPoints(Data(new CancelPointsSearchOptions { participantIdentity = identity, cancelDetails = cancelDetails }));
                    break;
                case "ReversePoints":
                    // These operations take empty options, so ACCOUNT and every later argument are
                    // ignored for them.
                    result = bank.ReversePoints(Data(new ReversePointsSearchOptions()));
                    break;
                case "IssuePoints":
                    result = bank.IssuePoints(Data(new IssuePointsSearchOptions()));
                    break;
                case "TransactionHistory":
                    result = bank.TransactionHistory(Data(new TransactionSearchOptions()));
                    break;
                case "HoldPoints":
                    result = bank.HoldPoints(Data(new HoldPointsSearchOptions()));
                    break;
                case "ServiceStatusCheck":
                    result = bank.ServiceStatusCheck(Data(new ServiceStatusCheckSearchOptions()));
                    break;
                default:
                    // Nothing is called on the bank for an unknown operation, and exit code 2 sets
                    // this case apart from a completed call, which returns 0.
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
            Console.WriteLine(new JavaScriptSerializer().Serialize(result));
            return 0;
        }

        private static string Argument(string[] args, int index)
        {
            // Returns null instead of throwing, so optional positions that are missing become
            // unset values.
            return args.Length > index ? args[index] : null;
        }

        /// <summary>
        /// One call's data, with the host's event for this call.
        /// </summary>
        private static ImplementationDataObject Data(object options)
        {
            // New EventID and TransactionID on every call, so each call is its own host
            // transaction.
            MMSEvent hostEvent = new MMSEvent { EventID = Guid.NewGuid(), TransactionID = Guid.NewGuid(), ClientName = "Example" };
            return new ImplementationDataObject { MethodData = options, appData = new ApplicationData(), iEvent = hostEvent };
        }
    }
}
