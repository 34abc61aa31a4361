// Stand-in for the MELNEVEX points service, which can't be had here. It serves the four paths
// the plug-in posts to on one listening address, with the accounts of accounts.json; balances
// are kept in memory and change with each redemption, return and cancellation.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using MELNEVEX;

namespace MelnevexBank
{
    public class PointsBankServer
    {
        private static readonly string[] Services = { "AccountInfo", "ParticipantInfo", "RedeemPoints", "ReturnPoints" };
        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer();
        private readonly Dictionary<string, AccountInfoResponse> accounts = new Dictionary<string, AccountInfoResponse>();
        private readonly string prefix;
        private HttpListener listener;
        private int lastTransactionNumber;

        /// <param name="prefix">The listening address, such as http://localhost:5187/</param>
        public PointsBankServer(string prefix)
        {
            this.prefix = prefix;
            string accountsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json");
            foreach (AccountInfoResponse record in serializer.Deserialize<List<AccountInfoResponse>>(File.ReadAllText(accountsFile)))
            {
                accounts.Add(record.Account.AccountNumber, record);
            }
        }

        /// <summary>
        /// The listening address of the configured AccountInfoUri.
        /// </summary>
        public static string ConfiguredPrefix()
        {
            return new Uri(ConfigurationManager.AppSettings["AccountInfoUri"]).GetLeftPart(UriPartial.Authority) + "/";
        }

        public void Start()
        {
            HttpListener started = new HttpListener();
            started.Prefixes.Add(prefix);
            started.Start();
            listener = started;
            new Thread(() => Serve(started)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve(HttpListener started)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = started.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was stopped
                }
                string service = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1];
                if (Array.IndexOf(Services, service) < 0)
                {
                    context.Response.StatusCode = 404;
                }
                else
                {
                    string body;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    {
                        body = reader.ReadToEnd();
                    }
                    byte[] reply = Encoding.UTF8.GetBytes(serializer.Serialize(Answer(service, body)));
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                }
                context.Response.Close();
            }
        }

        private object Answer(string service, string body)
        {
            lock (accounts)
            {
                AccountInfoResponse record;
                string accountNumber = serializer.Deserialize<MELNEVEXGenericRequest>(body).AccountNumber;
                if (accountNumber == null || !accounts.TryGetValue(accountNumber, out record))
                {
                    return Refusal(1, "Account " + accountNumber + " is not known");
                }
                switch (service)
                {
                    case "AccountInfo":
                        return record;
                    case "ParticipantInfo":
                        return new DemographicsResponse { Participant = record.Participant, AccountNumber = record.Account.AccountNumber };
                    case "RedeemPoints":
                        int amount = serializer.Deserialize<RedeemPointsRequest>(body).PointRedemptionAmount;
                        if (amount > record.Account.PointBalance)
                        {
                            return Refusal(2, "Account " + accountNumber + " holds " + record.Account.PointBalance + " points, fewer than " + amount);
                        }
                        record.Account.PointBalance -= amount;
                        return new RedeemPointsResponse { TransactionNumber = NextTransactionNumber() };
                    default:
                        // ReturnPoints: returns and cancellations alike give the points back.
                        record.Account.PointBalance += serializer.Deserialize<ReturnPointsRequest>(body).PointReturnAmount;
                        return new ReturnPointsResponse { TransactionNumber = NextTransactionNumber() };
                }
            }
        }

        private static MELNEVEXGenericResponse Refusal(int errorCode, string message)
        {
            return new MELNEVEXGenericResponse { Error = true, ErrorCode = errorCode, ErrorMessage = message };
        }

        private string NextTransactionNumber()
        {
            lastTransactionNumber++;
            return "MX" + lastTransactionNumber.ToString("D6");
        }
    }
}
