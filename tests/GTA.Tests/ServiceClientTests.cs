/*
 * Runs the service clients against a ServiceHost that each test starts on a free loopback port,
 * loaded from data.json beside the test binaries. Each test builds typed clients through Client,
 * which first asks the session service for the given user's security token. Async switches a
 * client to its async path and blocks until the completed event delivers the callback args.
 * Answering swaps the host for a bare HttpListener that replays set status codes and bodies, so
 * that 400, 404, 500 and non-JSON replies can be driven. xUnit builds the class once per test, so
 * every test gets its own started host, and Dispose stops it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using GTA.Core.Service.Client;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;
using GTA.ServiceStandIn;
using Xunit;

namespace GTA.Tests
{
    [Collection("app")]
    public class ServiceClientTests : IDisposable
    {
        /// <summary>
        /// Evaluated once per test instance, so each test binds its own port.
        /// </summary>
        readonly string address = FreePrefix();
        readonly ServiceHost host;

        public ServiceClientTests()
        {
            host = new ServiceHost(address, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            host.Start();
        }

        public void Dispose()
        {
            host.Stop();
        }

        /// <summary>
        /// Binding a TcpListener to port 0 lets the OS pick an unused port, which is read back and
        /// released for the HTTP host to use; the prefix ends in "/" because HttpListener prefixes
        /// must.
        /// </summary>
        internal static string FreePrefix()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return "http://localhost:" + port + "/";
        }

        /// <summary>
        /// A null user gives a client with no token, for the anonymous session and information
        /// services; otherwise a separate anonymous SessionClient looks up the token for that user
        /// id, so each call here costs one session round trip.
        /// </summary>
        T Client<T>(string user) where T : ServiceClient, new()
        {
            return new T { BaseAddress = address, SecurityToken = user == null ? null : Client<SessionClient>(null).GetByUserId(user).SecurityToken };
        }

        /// <summary>
        /// The handler is subscribed before the call so a quick completion can't be missed, and the
        /// TaskCompletionSource hands the args from whatever thread raises the event to the test
        /// thread; the 10-second wait makes a silent client fail the test rather than hang it.
        /// </summary>
        static RESTAsyncCallbackArgs<T> Async<T>(ServiceClient client, Action<RESTAsyncCallbackEventHandler<T>> subscribe, Action call) where T : GTAServiceResponse
        {
            var done = new TaskCompletionSource<RESTAsyncCallbackArgs<T>>();
            subscribe((s, e) => done.SetResult(e));
            client.Mode = ServiceMode.Async;
            call();
            Assert.True(done.Task.Wait(10000));
            return done.Task.Result;
        }

        // A call made on a device whose culture writes "20.02.2027" and "50,25".
        static T InGermanCulture<T>(Func<T> call)
        {
            // The original culture is restored in finally, so a failing call can't leave de-DE
            // formatting on this thread for later tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { return call(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        // A server that gives each request the next of these answers.
        static HttpListener Answering(params Tuple<int, string>[] answers)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(FreePrefix());
            listener.Start();
            Task.Run(() =>
            {
                // The loop serves exactly answers.Length requests in order and then ends, so each
                // test must pass one answer per call it makes.
                foreach (var answer in answers)
                {
                    var ctx = listener.GetContext();
                    // The status code is set before the body is written, because writing the body
                    // sends the headers.
                    ctx.Response.StatusCode = answer.Item1;
                    var body = System.Text.Encoding.UTF8.GetBytes(answer.Item2);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            return listener;
        }

        [Fact]
        public void SessionIssuesANewTokenPerCallForPointOfContactAndConsorts()
        {
            // Two user ids resolve to account 1001 and a third to 1002. Two lookups for the same
            // account still return different tokens, and the first token alone is enough to read
            // account 1001.
            var session = Client<SessionClient>(null);
            var first = session.GetByUserId("mlopez");
            var second = session.GetByUserId("jlopez");
            Assert.Equal(new[] { 1001, 1001, 1002 }, new[] { first.AccountID, second.AccountID, session.GetByUserId("atanaka").AccountID });
            Assert.NotEqual(first.SecurityToken, second.SecurityToken);
            Assert.Equal(1001, new AccountClient { BaseAddress = address, SecurityToken = first.SecurityToken }.GetById(1001).Account.AccountId);
        }

        [Fact]
        public void AccountStoresAutoPayAndPaperlessSettings()
        {
            // The second account starts with autopay and paperless billing off and no autopay
            // start date.
            var client = Client<AccountClient>("ktanaka");
            var account = client.GetById(1002).Account;
            Assert.Equal(new object[] { false, null, false }, new object[] { account.AutoPayEnabled, account.AutoPayStartDate, account.PaperlessBillEnabled });
            // The settings are sent while the culture writes dot-separated dates. Reading the
            // account back checks that day 20, both dates and card 21 arrive unchanged, so the
            // request does not depend on the device's date format.
            Assert.True(InGermanCulture(() => client.UpdateAutoPaySettings(1002, true, 20, new DateTime(2027, 2, 20), new DateTime(2028, 1, 20), 21)).Success);
            Assert.True(client.UpdatePaperlessBillSettings(1002, true).Success);
            account = client.GetById(1002).Account;
            // PaperlessBillEnabledOn is expected to be today's date, so the service stamps the day
            // the setting was turned on.
            Assert.Equal(new object[] { true, 20, new DateTime(2027, 2, 20), new DateTime(2028, 1, 20), 21, true, DateTime.Today },
                new object[] { account.AutoPayEnabled, account.AutoPayDayOfMonth, account.AutoPayStartDate, account.AutoPayEndDate, account.AutoPayCreditCardId, account.PaperlessBillEnabled, account.PaperlessBillEnabledOn });
        }

        [Fact]
        public void CreditCardsAreListedCreatedUpdatedAndDeleted()
        {
            var client = Client<CreditCardClient>("mlopez");
            // A caption is the card type followed by the card's last four digits.
            Assert.Equal(new[] { "Visa ending in 1111", "MC ending in 4444" }, client.GetByAccountId(1001).CreditCards.Select(c => c.Caption));
            Assert.Equal("4111111111111111", client.GetById(11).CreditCard.CardNumber);
            // The "&" in the first name and, later, the "#" in the nickname must survive the
            // request unchanged. The CreditCardId and ProfileID from Create are what Update and
            // Delete are given back.
            var created = client.Create(1001, "Mary & Ann", "Lopez", "", "12 Marine Dr", "Hagatna", "GU", "96910", "US", "", CardType.Amex, "378282246310005", 2030, 4, "1234");
            Assert.True(created.Success);
            Assert.Equal("Amex ending in 0005", client.GetById((int)created.CreditCardId).CreditCard.Caption);
            Assert.True(client.Update((int)created.CreditCardId, created.ProfileID, "Mary & Ann", "Cruz", "", "", "", "", "", "", "Travel card #2", CardType.Amex, "378282246310005", 2031, 5, "1234").Success);
            var card = client.GetById((int)created.CreditCardId).CreditCard;
            // Once a nickname is set, the caption uses it in place of the card type. The card also
            // keeps account 1001 after the update, even though Update is not given an account id.
            Assert.Equal(new object[] { "Mary & Ann", "Cruz", "Travel card #2 ending in 0005", 2031, 1001 }, new object[] { card.FirstName, card.LastName, card.Caption, card.ExpiresYYYY, card.AccountId });
            Assert.True(client.Delete((int)created.CreditCardId, created.ProfileID).Success);
            // After the delete, only the two seeded cards remain.
            Assert.Equal(2, client.GetByAccountId(1001).CreditCards.Length);
        }

        [Fact]
        public void PaymentAddsATransactionAndLowersTheBalance()
        {
            var client = Client<TransactionClient>("mlopez");
            // Only bill transactions are kept, and each of the three carries bill cycle 1.
            var bills = client.GetByAccountId(1001).Transactions.Where(t => t.TransactionType == TransactionType.Bill);
            Assert.Equal(new int?[] { 1, 1, 1 }, bills.Select(t => t.BillCycle));
            // The amount is sent under a decimal-comma culture, and the response still reports
            // 50.25, so the request is not culture-formatted.
            var payment = InGermanCulture(() => client.CreatePayment(1001, 50.25, 11));
            Assert.Equal(new object[] { true, 50.25 }, new object[] { payment.Success, payment.Amount });
            var paid = client.GetByAccountId(1001).Transactions.Single(t => t.TransactionID == payment.PaymentID);
            // The balance falls from 185.40 to 135.15 (185.40 − 50.25). It is rounded to two
            // places because the double subtraction can leave a tiny remainder.
            Assert.Equal(new object[] { TransactionType.Payment, 50.25, 135.15 }, new object[] { paid.TransactionType, paid.Amount, Math.Round(paid.Balance.Value, 2) });
            var account = new AccountClient { BaseAddress = address, SecurityToken = client.SecurityToken }.GetById(1001).Account;
            // The same payment shows on the account record: its balance, last payment amount and
            // last payment date (date part only).
            Assert.Equal(new object[] { 135.15, 50.25, DateTime.Today }, new object[] { Math.Round(account.Balance.Value, 2), account.LastPaymentAmount, account.LastPaymentDate.Value.Date });
        }

        [Fact]
        public void ProductsAndTheirServices()
        {
            var client = Client<ProductClient>("mlopez");
            var locations = client.GetByAccountId(1001).Locations;
            // The products are sorted by type so that the order of locations and products doesn't
            // matter.
            Assert.Equal(new[] { 1, 2, 3, 4 }, locations.SelectMany(l => l.Products).Select(p => (int)p.ProductType).OrderBy(t => t)); // each ProductType
            var service = client.GetServicesByProductId(2, 104, 1001).Services.Single();
            // The single service has two billable elements: the first is 2 over its allowance, and
            // the second has no overage and some allowance left.
            Assert.Equal(new[] { 2.0, 0.0 }, service.BillableElements.Select(b => b.MonthToDateOverage));
            Assert.True(service.BillableElements[1].MonthToDateRemaining > 0);
            var child = service.ChildServices.Single();
            // The one child service has one component, one billable element, one surcharge and no
            // children of its own.
            Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { child.Components.Length, child.BillableElements.Length, child.Surcharges.Length, child.ChildServices.Length });
        }

        [Fact]
        public void InformationFAQContactStoresAndAdsSyncAndAsync()
        {
            var client = Client<GTAInformationClient>(null);
            var faqs = client.GetFAQs().FAQProducts;
            // The FAQ tree is reachable without a token: four products, and the second has a
            // single sub-product named "None".
            Assert.Equal(new[] { 1, 2, 3, 4 }, faqs.Select(p => p.Id));
            Assert.Equal("None", faqs[1].SubProducts.Single().Name);
            Assert.NotEmpty(faqs[0].SubProducts[0].Categories[0].FAQs);
            Assert.Equal("671-555-0100", client.GetContactUs().PhoneNumber);
            Assert.Equal(2, client.GetStoreLocations().StoreLocations.Length);
            Assert.Equal(2, client.GetAds().Ads.Length);
            // The same GetAds call is repeated through the async path, and its response must carry
            // the same ads with no exception.
            var args = Async<GetAdsReponse>(client, h => client.GetAdsCompleted += h, () => client.GetAds());
            Assert.Null(args.Exception);
            Assert.Equal("Fiber 1 Gig now available", args.Response.Ads[0].Description);
        }

        [Fact]
        public void ErrorsMapTo400404And401Exceptions()
        {
            var cards = Client<CreditCardClient>("mlopez");
            // Two bad name fields give a 400, surfaced as ServiceBusinessException. It carries the
            // service's event list, with the same references and error count that the validator
            // produces.
            var bad = Assert.Throws<ServiceBusinessException>(() => cards.Create(1001, "", new string('x', 21), "", "", "", "", "", "", "", CardType.Visa, "4111", 2030, 1, "1"));
            Assert.Equal(new[] { "firstname", "lastname" }, bad.Response.Events.Select(e => e.Reference));
            Assert.Equal(2, bad.Response.Events.Errors);
            // An unknown card id and an unknown user id both give 404. Reading another account's
            // cards, or another user's card 11, gives 401.
            Assert.Equal("CreditCardNotFound", Assert.Throws<ServiceResourceNotFound>(() => cards.GetById(999)).Response.Events.Single().TypeId);
            Assert.Throws<ServiceResourceNotFound>(() => Client<SessionClient>(null).GetByUserId("nobody"));
            Assert.Throws<ServiceNotAuthorized>(() => cards.GetByAccountId(1002));
            Assert.Throws<ServiceNotAuthorized>(() => Client<CreditCardClient>("ktanaka").GetById(11));
        }

        [Fact]
        public void A500OrNoAnswerGivesServiceExceptionSyncAndAsync()
        {
            // Two 500 answers cover one sync and one async call on the listener. The second URL
            // has nothing listening, so both calls fail to connect. GetType is compared exactly,
            // so the 400, 404 and 401 subclasses would not pass.
            var listener = Answering(Tuple.Create(500, ""), Tuple.Create(500, ""));
            foreach (string url in new[] { listener.Prefixes.First(), FreePrefix() })
            {
                var client = new GTAInformationClient { BaseAddress = url };
                Assert.Equal(typeof(ServiceException), Record.Exception(() => client.GetAds()).GetType());
                Assert.Equal(typeof(ServiceException), Async<GetAdsReponse>(client, h => client.GetAdsCompleted += h, () => client.GetAds()).Exception.GetType());
            }
            listener.Close();
        }

        [Fact]
        public void ABodyThatIsNotTheResponsesJsonStillReachesTheCallerSyncAndAsync()
        {
            // The four answers are used in call order: sync 400, sync 404, async 400, async 200. A
            // non-JSON error body still yields the mapped exception with an empty event list,
            // while a 200 with a non-JSON body surfaces Json.NET's JsonException in the async
            // args.
            var listener = Answering(Tuple.Create(400, "<html>Bad Request</html>"), Tuple.Create(404, ""), Tuple.Create(400, "<html>Bad Request</html>"), Tuple.Create(200, "<html>OK</html>"));
            var client = new GTAInformationClient { BaseAddress = listener.Prefixes.First() };
            Assert.Empty(Assert.Throws<ServiceBusinessException>(() => client.GetAds()).Response.Events);
            Assert.Empty(Assert.Throws<ServiceResourceNotFound>(() => client.GetAds()).Response.Events);
            var args = Async<GetAdsReponse>(client, h => client.GetAdsCompleted += h, () => client.GetAds());
            Assert.Empty(((ServiceBusinessException)args.Exception).Response.Events);
            client = new GTAInformationClient { BaseAddress = client.BaseAddress, Mode = ServiceMode.Async };
            Assert.IsAssignableFrom<Newtonsoft.Json.JsonException>(Async<GetAdsReponse>(client, h => client.GetAdsCompleted += h, () => client.GetAds()).Exception);
            listener.Close();
        }

        // The contracts' enums travel through the data contract serializer, as WCF sends them.
        [Fact]
        public void ContractEnumsRoundTripThroughTheDataContractSerializer()
        {
            // A card, a transaction and a Months value are each written and read back with
            // DataContractSerializer. Comparing Json.NET output from before and after checks every
            // member without needing Equals on the contract types.
            foreach (var value in new object[] { new CreditCard { CardType = CardType.MC }, new Transaction { TransactionType = TransactionType.Payment }, Months.March })
            {
                var serializer = new DataContractSerializer(value.GetType());
                var stream = new MemoryStream();
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(value), Newtonsoft.Json.JsonConvert.SerializeObject(serializer.ReadObject(stream)));
            }
        }

        [Fact]
        public void BillPdfServesTheBillForTheRightTokenOnly()
        {
            // Client fetches each user's token through the session service, and the session client
            // carries that token in SecurityToken.
            string token = Client<SessionClient>("mlopez").SecurityToken, other = Client<SessionClient>("ktanaka").SecurityToken;
            // The PDF path is account, then two further segments, then the token. The reply must
            // be a PDF whose text holds the same 185.40 as the account balance before any payment.
            using (var response = (HttpWebResponse)WebRequest.Create(address + "BillPDF.svc/1001/202612/1/" + token).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal("application/pdf", response.ContentType);
                string pdf = reader.ReadToEnd();
                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("(Amount: $185.40)", pdf, StringComparison.Ordinal);
            }
            // WebRequest throws WebException for a non-success status, and its Response carries
            // the code: another user's token gives 401, and a different second segment gives 404.
            var statuses = new[] { "1001/202612/1/" + other, "1001/202601/1/" + token }
                .Select(p => (int)((HttpWebResponse)Assert.Throws<WebException>(() => WebRequest.Create(address + "BillPDF.svc/" + p).GetResponse()).Response).StatusCode);
            Assert.Equal(new[] { 401, 404 }, statuses);
        }
    }
}
