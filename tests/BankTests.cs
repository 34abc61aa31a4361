using System;
using System.IO;
using System.Linq;
using Maritz.MMS.Entities.PointsBank;
using MarsFramework.Entities;
using MarsFramework.Interfaces;
using MelnevexBank;
using Xunit;

namespace MELNEVEX.Tests
{
    /// <summary>
    /// The points service stand-in on the configured address, for the tests of one class.
    /// </summary>
    public sealed class BankFixture : IDisposable
    {
        /// <summary>
        /// The initializer runs before the constructor, so accounts.json is read and the prefix is
        /// worked out before Start; a missing file or AccountInfoUri setting makes the fixture
        /// fail, and with it every test in the class.
        /// </summary>
        public readonly PointsBankServer Server = new PointsBankServer(PointsBankServer.ConfiguredPrefix());

        public BankFixture()
        {
            Server.Start();
        }

        public void Dispose()
        {
            // Closing the listener makes the serving thread's GetContext throw, which ends its
            // loop.
            Server.Stop();
        }
    }

    /// <summary>
    /// The six bank operations against the stand-in. Account 100001 is only read; 100002 takes the
    /// redemptions, 100003 the returns and 100004 the cancellations.
    /// </summary>
    public class BankTests : IClassFixture<BankFixture>
    {
        /// <summary>
        /// Read once from the SUCCESS string, so the assertions follow whatever code that constant
        /// carries.
        /// </summary>
        private static readonly int Success = Host.Code(ErrorFields.SUCCESS);
        /// <summary>
        /// xUnit creates a new test class instance for each test, so each test gets its own plug-in
        /// instance but shares the fixture's server.
        /// </summary>
        private readonly IPointsBankImpl bank = new MELNEVEXPointBankService();
        private readonly BankFixture fixture;

        public BankTests(BankFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AccountInfoMapsTheAccountAndItsParticipant()
        {
            AccountInfoSearchResult result = bank.AccountInfo(Host.Data(Host.Identity("100001")));

            Assert.Equal(Success, result.status.StatusCode);
            Assert.Equal("100001", result.participant.participantIdentity.accountIdentifier);
            // A fixed number is safe here because no test changes account 100001; the balance
            // comes back as a string.
            Assert.Equal("25000", result.participant.pointBalance.pointBalance);
            Assert.True(result.participant.participantConfigurations.allowRedemption);
            var contact = result.participant.contactInformation.contactInformation;
            Assert.Equal("Ada M Lindqvist ada.lindqvist@example.com", string.Join(" ", contact.contactName.firstName, contact.contactName.middleInitial, contact.contactName.lastName, contact.emailAddress));
            var address = contact.addresses.Single();
            Assert.Equal("12 Harbour Street|Apt 4|Portland|OR|97201|US", string.Join("|", address.addressLine1, address.addressLine2, address.city, address.stateProvince, address.postalCode, address.countryCode));
            // Expects the three numbers in Business, Home, Mobile order, each paired with the
            // matching PhoneType.
            Assert.Equal(new[] { "Business 503-555-0101", "Home 503-555-0102", "Mobile 503-555-0103" }, contact.contactNumbers.Select(number => number.phoneType + " " + number.phoneNumber));
        }

        [Fact]
        public void DemographicsMapsTheParticipantAndLeavesEmptyValuesUnset()
        {
            DemographicsSearchResult result = bank.Demographics(Host.Data(Host.Identity("100002")));

            Assert.Equal(Success, result.status.StatusCode);
            Assert.Equal("100002", result.participant.participantIdentity.accountIdentifier);
            var contact = result.participant.contactInformation.contactInformation;
            Assert.Equal("Ben Okafor ben.okafor@example.com", string.Join(" ", contact.contactName.firstName, contact.contactName.lastName, contact.emailAddress));
            // This participant has no middle initial, and the test expects the empty value to come
            // through as null rather than as an empty string.
            Assert.Null(contact.contactName.middleInitial);
            Assert.Equal("Columbus", contact.addresses.Single().city);
            // The Mobile entry is still present; its null number concatenates as nothing, which
            // gives "Mobile " with a trailing space.
            Assert.Equal(new[] { "Business 614-555-0111", "Home 614-555-0112", "Mobile " }, contact.contactNumbers.Select(number => number.phoneType + " " + number.phoneNumber));
            Assert.Null(contact.contactNumbers[2].phoneNumber);
        }

        [Fact]
        public void PointBalanceGivesBalanceAndPointDollarValue()
        {
            PointBalanceSearchResult result = bank.PointBalance(Host.Data(Host.Identity("100001")));

            Assert.Equal(Success, result.status.StatusCode);
            Assert.Equal("25000", result.participant.pointBalance.pointBalance);
            Assert.Equal("0.01", result.participant.pointBalance.pointCurrency);
            Assert.True(result.participant.participantConfigurations.allowRedemption);
        }

        [Fact]
        public void RedeemPointsLowersTheBalance()
        {
            // The test order is not fixed and other tests use 100002, so the balance is read now
            // instead of being taken from accounts.json.
            int before = Balance("100002");
            // The order id is not plain ASCII: the request must still go out whole.
            RedeemPointsSearchResult result = bank.RedeemPoints(Host.Data(Host.Redemption("100002", 300, "COMMANDE-É1")));

            Assert.Equal(Success, result.status.StatusCode);
            Assert.False(string.IsNullOrEmpty(result.transactionInformation.transactionReferenceCode));
            Assert.Equal(before - 300, Balance("100002"));
        }

        [Fact]
        public void ReturnPointsRaisesTheBalance()
        {
            int before = Balance("100003");
            ReturnPointsSearchResult result = bank.ReturnPoints(Host.Data(Host.Return("100003", 200)));

            Assert.Equal(Success, result.status.StatusCode);
            Assert.False(string.IsNullOrEmpty(result.transactionInformation.transactionReferenceCode));
            Assert.Equal(before + 200, Balance("100003"));
        }

        [Fact]
        public void CancelPointsRaisesTheBalance()
        {
            int before = Balance("100004");
            CancelPointsSearchResult result = bank.CancelPoints(Host.Data(Host.Cancel("100004", 50)));

            Assert.Equal(Success, result.status.StatusCode);
            Assert.False(string.IsNullOrEmpty(result.transactionInformation.transactionReferenceCode));
            Assert.Equal(before + 50, Balance("100004"));
        }

        [Fact]
        public void UnknownAccountIsAParticipantErrorWithTheBanksMessage()
        {
            AccountInfoSearchResult result = bank.AccountInfo(Host.Data(Host.Identity("999999")));

            Assert.Equal(Host.Code(ErrorFields.PARTICIPANT_ERROR), result.status.StatusCode);
            Assert.Equal(new[] { "Account 999999 is not known" }, result.status.DetailedMessage);
        }

        [Fact]
        public void RedemptionAboveTheBalanceIsAPaymentPointsError()
        {
            int before = Balance("100002");
            RedeemPointsSearchResult result = bank.RedeemPoints(Host.Data(Host.Redemption("100002", before + 1)));

            Assert.Equal(Host.Code(ErrorFields.PAYMENT_POINTS_ERROR), result.status.StatusCode);
            Assert.Null(result.transactionInformation);
            Assert.Equal(before, Balance("100002"));
        }

        [Fact]
        public void UnreachableBankIsASubsystemException()
        {
            // Closing the listener leaves nothing answering at the configured address while the
            // call is made.
            fixture.Server.Stop();
            try
            {
                PointBalanceSearchResult result = bank.PointBalance(Host.Data(Host.Identity("100001")));
                Assert.Equal(Host.Code(ErrorFields.SUBSYTEM_EXCEPTION), result.status.StatusCode);
            }
            finally
            {
                // Start creates a new HttpListener each time, so the server can be restarted after
                // Stop; the tests that come later need it running.
                fixture.Server.Start();
            }
        }

        [Fact]
        public void BankCallIsLoggedUnderAProviderEventOfTheHostTransaction()
        {
            ImplementationDataObject data = Host.Data(Host.Identity("100001"));
            StringWriter log = new StringWriter();
            TextWriter standardError = Console.Error;
            Console.SetError(log);
            try
            {
                bank.AccountInfo(data);
            }
            finally
            {
                // Restored even if the call throws; otherwise output from later tests would keep
                // going into the StringWriter.
                Console.SetError(standardError);
            }

            // The stub's event lines and log lines both contain "of transaction <id>", so this
            // keeps only the lines that belong to this call's host transaction.
            string[] lines = log.ToString().Split('\n').Where(line => line.Contains("of transaction " + data.iEvent.TransactionID)).ToArray();
            string[] events = lines.Where(line => line.StartsWith("event ")).ToArray();
            Assert.Equal(2, events.Length);
            // Neither event may reuse the host's EventID; each of the plug-in's events needs its
            // own id within the same transaction.
            Assert.DoesNotContain(events, line => line.Contains(data.iEvent.EventID.ToString()));
            Assert.Contains("mode Request", events[0]);
            Assert.Contains("mode Response", events[1]);
            // The stub logs a non-string payload as JSON, so the request's account shows up as a
            // quoted JSON field.
            Assert.Contains(lines, line => line.Contains("Sending AccountInfoRequest") && line.Contains("\"AccountNumber\":\"100001\""));
            Assert.Contains(lines, line => line.Contains("Received AccountInfoResponse") && line.Contains("\"PointBalance\":25000"));
        }

        private int Balance(string account)
        {
            // pointBalance is mapped as a string and is parsed so that the tests can do arithmetic
            // with it.
            return int.Parse(bank.PointBalance(Host.Data(Host.Identity(account))).participant.pointBalance.pointBalance);
        }
    }
}
