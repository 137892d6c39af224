// Stand-in for the GTA web service (*.svc): serves the clients' endpoints from data.json, keeping changes in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Contract;

namespace GTA.ServiceStandIn
{
    class Data
    {
        public List<Account> Accounts;
        public List<CreditCard> CreditCards;
        public List<Transaction> Transactions;
        public Dictionary<int, Location[]> Locations;
        // keyed "locationId/productId/accountId"
        public Dictionary<string, ProductService[]> Services;
        public FAQProduct[] FAQProducts;
        public StoreLocation[] StoreLocations;
        public GetContactUsResponse ContactUs;
        public Ad[] Ads;
    }

    class Reply : Exception
    {
        public int Status;
        public object Body;
    }

    public class ServiceHost
    {
        readonly HttpListener listener = new HttpListener();
        readonly string prefix, basePath;
        readonly Data data;
        readonly Dictionary<string, int> tokens = new Dictionary<string, int>();
        Dictionary<string, string> query;
        string token;

        public ServiceHost(string prefix, string dataFile)
        {
            this.prefix = prefix;
            basePath = prefix.Substring(prefix.IndexOf('/', prefix.IndexOf("//") + 2));
            data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(dataFile));
        }

        public void Start()
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    try { Handle(ctx); } catch (Exception e) { Console.Error.WriteLine(e.Message); }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Handle(HttpListenerContext ctx)
        {
            query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in ctx.Request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = (pair + "=").IndexOf('=');
                query[Uri.UnescapeDataString(pair.Substring(0, i))] = i < pair.Length ? Uri.UnescapeDataString(pair.Substring(i + 1)) : "";
            }
            token = ctx.Request.Headers["SECURITYTOKEN"];
            int status = 200;
            object body;
            try
            {
                body = Route(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath.Substring(basePath.Length));
            }
            catch (Reply r)
            {
                status = r.Status;
                body = r.Body;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                status = 500;
                body = null;
            }
            byte[] bytes = body as byte[] ?? Encoding.UTF8.GetBytes(body == null ? "" : JsonConvert.SerializeObject(body));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = body is byte[] ? "application/pdf" : "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        object Route(string method, string path)
        {
            switch (method + " " + path.ToLowerInvariant())
            {
            case "GET session.svc/":
                var account = data.Accounts.FirstOrDefault(a => new[] { a.PointOfContact }.Concat(a.Consorts).Any(s => s.UserId == Q("userId")));
                if (account == null)
                    throw Fail(new GetSessionResponse(), 404, "UserNotFound", "User " + Q("userId") + " was not found.", "userId");
                string newToken = Guid.NewGuid().ToString("N");
                tokens[newToken] = account.AccountId;
                return new GetSessionResponse { SecurityToken = newToken, AccountID = account.AccountId };
            case "GET account.svc/":
                return new GetAccountResponse { Account = AccountOf(I("id")) };
            case "POST account.svc/autopay":
                account = AccountOf(I("id"));
                account.AutoPayEnabled = bool.Parse(Q("autoPayEnabled"));
                account.AutoPayDayOfMonth = I("autoPayDayOfMonth");
                account.AutoPayStartDate = DateTime.Parse(Q("startDate"), CultureInfo.InvariantCulture);
                account.AutoPayEndDate = DateTime.Parse(Q("endDate"), CultureInfo.InvariantCulture);
                account.AutoPayCreditCardId = I("creditCardId");
                return new UpdateAutoPaySettingsResponse { Success = true };
            case "POST account.svc/paperlessbill":
                account = AccountOf(I("id"));
                bool enabled = bool.Parse(Q("paperlessBillEnabled"));
                if (enabled && account.PaperlessBillEnabled != true)
                    account.PaperlessBillEnabledOn = DateTime.Today;
                account.PaperlessBillEnabled = enabled;
                return new UpdatePaperlessBillSettingsResponse { Success = true };
            case "GET creditcard.svc/":
                return new GetCreditCardResponse { CreditCard = CardOf(new GetCreditCardResponse()) };
            case "GET creditcard.svc/all":
                AccountOf(I("accountId"));
                return new GetCreditCardsResponse { CreditCards = data.CreditCards.Where(c => c.AccountId == I("accountId")).ToArray() };
            case "POST creditcard.svc/":
                var created = new CreateCreditCardResponse();
                var card = Fill(new CreditCard { AccountId = AccountOf(I("accountId")).AccountId, Id = data.CreditCards.Max(c => c.Id) + 1, ProfileId = data.CreditCards.Max(c => c.ProfileId) + 1 });
                Validate(created, () => CreditCardValidator.ValidateCreate(card.AccountId, card.FirstName, card.LastName, card.Address, card.City, card.State, card.Zip, card.Country, card.Description, card.CardType, card.CardNumber, card.ExpiresYYYY, card.ExpiresMM, card.CVV, created.Events));
                data.CreditCards.Add(card);
                created.Success = true;
                created.ProfileID = card.ProfileId;
                created.CreditCardId = card.Id;
                return created;
            case "PUT creditcard.svc/":
                var updated = new UpdateCreditCardResponse();
                var old = CardOf(updated);
                card = Fill(new CreditCard { AccountId = old.AccountId, Id = old.Id, ProfileId = old.ProfileId });
                Validate(updated, () => CreditCardValidator.ValidateUpdate(card.Id, card.ProfileId, card.FirstName, card.LastName, card.Company, card.Address, card.City, card.State, card.Zip, card.Country, card.Description, card.CardType, card.CardNumber, card.ExpiresYYYY, card.ExpiresMM, card.CVV, updated.Events));
                data.CreditCards[data.CreditCards.IndexOf(old)] = card;
                updated.Success = true;
                return updated;
            case "DELETE creditcard.svc/":
                var deleted = new DeleteCreditCardResponse();
                card = CardOf(deleted);
                Validate(deleted, () => CreditCardValidator.ValidateDelete(card.Id, card.ProfileId, deleted.Events));
                data.CreditCards.Remove(card);
                deleted.Success = true;
                return deleted;
            case "GET transaction.svc/":
                AccountOf(I("accountId"));
                return new GetTransactionResponse { Transactions = data.Transactions.Where(t => t.AccountID == I("accountId")).OrderByDescending(t => t.TransactionDate).ToArray() };
            case "PUT transaction.svc/payment":
                account = AccountOf(I("accountId"));
                double amount = double.Parse(Q("amount"), CultureInfo.InvariantCulture);
                account.Balance -= amount;
                account.MinAmountDue = Math.Max(0, account.MinAmountDue.GetValueOrDefault() - amount);
                account.LastPaymentAmount = amount;
                account.LastPaymentDate = DateTime.Now;
                var payment = new Transaction { AccountID = account.AccountId, TransactionID = data.Transactions.Max(t => t.TransactionID) + 1, TransactionType = TransactionType.Payment, TransactionDate = DateTime.Now, Amount = amount, Balance = account.Balance };
                data.Transactions.Add(payment);
                return new CreatePaymentResponse { PaymentID = payment.TransactionID, Amount = amount, Success = true };
            case "GET product.svc/":
                Location[] locations;
                data.Locations.TryGetValue(AccountOf(I("accountId")).AccountId, out locations);
                return new GetProductsResponse { Locations = locations ?? new Location[0] };
            case "GET product.svc/services":
                ProductService[] services;
                data.Services.TryGetValue(Q("locationId") + "/" + Q("productId") + "/" + AccountOf(I("accountId")).AccountId, out services);
                return new GetProductServicesResponse { Services = services ?? new ProductService[0] };
            case "GET gtainformation.svc/faq":
                return new GetFAQsResponse { FAQProducts = data.FAQProducts };
            case "GET gtainformation.svc/contactus":
                return data.ContactUs;
            case "GET gtainformation.svc/storelocation":
                return new GetStoreLocationResponse { StoreLocations = data.StoreLocations };
            case "GET gtainformation.svc/ads":
                return new GetAdsReponse { Ads = data.Ads };
            }
            string[] seg = path.Split('/');
            if (method == "GET" && seg.Length == 5 && seg[0].ToLowerInvariant() == "billpdf.svc")
                return BillPdf(seg[1], seg[2], seg[3], seg[4]);
            throw new Reply { Status = 404 };
        }

        // IBillPDF.Get: {accountID}/{billDate yyyyMM}/{billCycle}/{securityToken}
        byte[] BillPdf(string accountID, string billDate, string billCycle, string securityToken)
        {
            int accountId;
            if (!tokens.TryGetValue(securityToken, out accountId) || accountId.ToString() != accountID)
                throw new Reply { Status = 401 };
            var bill = data.Transactions.FirstOrDefault(t => t.AccountID == accountId && t.TransactionType == TransactionType.Bill && t.TransactionDate.ToString("yyyyMM") == billDate && t.BillCycle.ToString() == billCycle);
            if (bill == null)
                throw Fail(new GTAServiceResponse(), 404, "BillNotFound", "No bill " + billDate + " cycle " + billCycle + ".", "billDate");
            var lines = new[] { "GTA Bill", "Account: " + accountID, "Bill date: " + bill.TransactionDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                "Bill cycle: " + billCycle, "Amount: $" + bill.Amount.GetValueOrDefault().ToString("0.00", CultureInfo.InvariantCulture) };
            string text = "BT /F1 14 Tf 72 720 Td" + string.Concat(lines.Select(l => " (" + l + ") Tj 0 -20 Td")) + " ET";
            var objects = new[] { "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 612 792]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>", "<</Length " + text.Length + ">>\nstream\n" + text + "\nendstream" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<</Size ").Append(objects.Length + 1).Append("/Root 1 0 R>>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        string Q(string name)
        {
            return query[name];
        }

        int I(string name)
        {
            return int.Parse(Q(name), CultureInfo.CurrentCulture);
        }

        static Reply Fail(GTAServiceResponse resp, int status, string typeId, string message, string reference)
        {
            resp.Events.CreateErrorEvent(typeId, message, reference);
            return new Reply { Status = status, Body = resp };
        }

        // The SECURITYTOKEN header must be a token issued for the account.
        Account AccountOf(int accountId)
        {
            int tokenAccount;
            if (token == null || !tokens.TryGetValue(token, out tokenAccount) || tokenAccount != accountId)
                throw new Reply { Status = 401 };
            return data.Accounts.First(a => a.AccountId == accountId);
        }

        CreditCard CardOf(GTAServiceResponse resp)
        {
            var card = data.CreditCards.FirstOrDefault(c => c.Id == I("id") && (!query.ContainsKey("profileId") || c.ProfileId == long.Parse(Q("profileId"))));
            if (card == null)
                throw Fail(resp, 404, "CreditCardNotFound", "Credit card " + Q("id") + " was not found.", "id");
            AccountOf(card.AccountId);
            return card;
        }

        CreditCard Fill(CreditCard card)
        {
            card.FirstName = Q("firstName");
            card.LastName = Q("lastName");
            card.Company = Q("company");
            card.Address = Q("address");
            card.City = Q("city");
            card.State = Q("stateCode");
            card.Zip = Q("postalCode");
            card.Country = Q("country");
            card.Description = Q("description");
            card.CardType = (CardType)Enum.Parse(typeof(CardType), Q("cardType"));
            card.CardNumber = Q("cardNumber");
            card.ExpiresYYYY = I("expiresYYYY");
            card.ExpiresMM = I("expiresMM");
            card.CVV = Q("cvv");
            return card;
        }

        static void Validate(GTAServiceResponse resp, Action validator)
        {
            try
            {
                validator();
            }
            catch (GTABusinessException)
            {
                throw new Reply { Status = 400, Body = resp };
            }
        }
    }
}
