/*
 * Checks the statuses the bank returns for calls it turns away: operations it reports as not
 * implemented, a blank account, a redemption missing its order, invoice or amount, and options of
 * the wrong type. Each test builds its input through Host and calls the shared bank instance. It
 * then compares StatusCode with the number Host.Code reads from the matching ErrorFields entry.
 */
using System.Linq;
using Maritz.MMS.Entities.Core;
using Maritz.MMS.Entities.PointsBank;
using MarsFramework.Interfaces;
using Xunit;

namespace MELNEVEX.Tests
{
    /// <summary>
    /// Calls that are answered without the points service.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so each test starts with its own
        /// bank object.
        /// </summary>
        private readonly IPointsBankImpl bank = new MELNEVEXPointBankService();

        [Fact]
        public void OperationsThisBankLacksReportNotImplemented()
        {
            ServiceStatus[] statuses =
            {
                bank.ReversePoints(Host.Data(new ReversePointsSearchOptions())).status,
                bank.IssuePoints(Host.Data(new IssuePointsSearchOptions())).status,
                bank.TransactionHistory(Host.Data(new TransactionSearchOptions())).status,
                bank.HoldPoints(Host.Data(new HoldPointsSearchOptions())).status,
                bank.ServiceStatusCheck(Host.Data(new ServiceStatusCheckSearchOptions())).status
            };
            // Only the numeric code is compared here, and no message text is checked.
            Assert.All(statuses, status => Assert.Equal(Host.Code(ErrorFields.NOT_IMPLEMENTED), status.StatusCode));
        }

        [Fact]
        public void BlankAccountIsRefusedWithoutABankCall()
        {
            // The account is a single space, not an empty string, so these checks cover
            // whitespace-only accounts.
            ServiceStatus[] statuses =
            {
                bank.AccountInfo(Host.Data(Host.Identity(" "))).status,
                bank.Demographics(Host.Data(Host.Identity(" "))).status,
                bank.PointBalance(Host.Data(Host.Identity(" "))).status,
                bank.RedeemPoints(Host.Data(Host.Redemption(" ", 100))).status,
                bank.ReturnPoints(Host.Data(Host.Return(" ", 100))).status,
                bank.CancelPoints(Host.Data(Host.Cancel(" ", 100))).status
            };
            // The detail is the text after the first '|' of the entry, and DetailedMessage must
            // hold exactly that one string.
            string validationDetail = ErrorFields.PARTICIPANT_ERROR.Split('|')[1];
            Assert.All(statuses, status =>
            {
                Assert.Equal(Host.Code(ErrorFields.PARTICIPANT_ERROR), status.StatusCode);
                Assert.Equal(new[] { validationDetail }, status.DetailedMessage);
            });
        }

        /// <summary>
        /// Each row drops one field: a null order, an empty invoice or a null amount. The int?
        /// amount widens implicitly to the decimal? that Redemption takes.
        /// </summary>
        [Theory]
        [InlineData(null, "INV-1", 100)]
        [InlineData("ORD-1", "", 100)]
        [InlineData("ORD-1", "INV-1", null)]
        public void RedemptionWithoutOrderInvoiceOrAmountFailsValidation(string order, string invoice, int? amount)
        {
            RedeemPointsSearchResult result = bank.RedeemPoints(Host.Data(Host.Redemption("100002", amount, order, invoice)));
            Assert.Equal(Host.Code(ErrorFields.DATA_VALIDATION_ERROR), result.status.StatusCode);
            // A refused redemption must not carry any transaction information.
            Assert.Null(result.transactionInformation);
        }

        [Fact]
        public void OptionsOfAnotherTypeReportProcessFailure()
        {
            // HoldPointsSearchOptions is not the options type that any of these six calls takes.
            object wrongOptions = new HoldPointsSearchOptions();
            ServiceStatus[] statuses =
            {
                bank.AccountInfo(Host.Data(wrongOptions)).status,
                bank.Demographics(Host.Data(wrongOptions)).status,
                bank.PointBalance(Host.Data(wrongOptions)).status,
                bank.RedeemPoints(Host.Data(wrongOptions)).status,
                bank.ReturnPoints(Host.Data(wrongOptions)).status,
                bank.CancelPoints(Host.Data(wrongOptions)).status
            };
            int code = Host.Code(ErrorFields.PROCESS_FAILURE);
            Assert.All(statuses, status =>
            {
                Assert.Equal(code, status.StatusCode);
                // The message is built from the code, so a code of 500 would give "Call to
                // MELNEVEX failed with error 500: ProcessingError", and Single fails if more than
                // one detail is returned.
                Assert.Equal("Call to MELNEVEX failed with error " + code + ": ProcessingError", status.DetailedMessage.Single());
            });
        }
    }
}
