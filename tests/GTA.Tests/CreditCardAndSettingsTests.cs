/*
 * Tests adding, editing and deleting credit cards, the card form's checks, how errors from the
 * service are shown, the contact screen and choosing the environment in Settings. Cards reads an
 * account's cards with its own client, which uses the token from the last sign-in, so it is called
 * only after SignIn. OpenCard and Form build command lists for Do. One test stops the service and
 * answers on its address with an HttpListener that returns chosen error bodies, and another starts
 * a second service on a different port.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;
using Newtonsoft.Json;
using Xunit;

namespace GTA.Tests
{
    public class CreditCardAndSettingsTests : AppTest
    {
        static CreditCard[] Cards(int accountId)
        {
            // GlobalSecurityToken is set by a sign-in, so this call works only after one.
            return new CreditCardClient { BaseAddress = "http://localhost:5080/", SecurityToken = ServiceClient.GlobalSecurityToken }.GetByAccountId(accountId).CreditCards;
        }

        /// <summary>
        /// With a null row the menu leads to Pay Options; otherwise row picks an entry of the card
        /// list by index or by label.
        /// </summary>
        string OpenCard(string user, string menu, string row)
        {
            SignIn(user);
            Do("tap Bill & Pay");
            On("Bill & Pay");
            Do("tap " + menu);
            if (row == null) return On("Pay Options");
            On("Credit Cards");
            Do("choose CreditCardsListViewMainListView " + row);
            return On("Credit Card");
        }

        static string[] Form(string first, string last, string number)
        {
            // The expiry date comes from a picker: "number 0 3" sets the first wheel to month 3
            // and "number 1 2029" sets the second to 2029, shown as "03/2029".
            return new[] { "type editTextFirstName " + first, "type editTextLastName " + last, "type editTextAddress 1 Main St", "type editTextCity Hagatna",
                "type editTextState GU", "type editTextPostalCode 96910", "type editTextCountry US", "choose spinnerCardType Visa",
                "type editTextCardNumber " + number, "tap editTextExpirationDate", "number 0 3", "number 1 2029", "button OK", "type editTextCVV 123" };
        }

        [Fact]
        public void ACardIsAddedWithThePickedExpirationThenEditedAndDeleted()
        {
            // A form for a new card has no Delete button.
            Assert.DoesNotContain("#buttonDelete", OpenCard("mlopez", "Credit Cards", "Add New Credit Card"));
            Shows(Do(Form("Maria", "Lopez", "4000000000009999")), "#editTextExpirationDate \"03/2029\"");
            Do("tap Done");
            // The new card is added before the Add row and listed by type and last four digits.
            Shows(On("Credit Cards"), "row 2: Visa ending in 9999", "row 3: Add New Credit Card");
            var card = Cards(1001).Single(c => c.CardNumber == "4000000000009999");
            Assert.Equal(new object[] { CardType.Visa, 3, 2029, "Maria" }, new object[] { card.CardType, card.ExpiresMM, card.ExpiresYYYY, card.FirstName });

            Do("choose CreditCardsListViewMainListView Visa ending in 9999");
            Shows(On("Credit Card"), "#editTextFirstName \"Maria\"", "selected: Visa", "#editTextExpirationDate \"03/2029\"", "#buttonDelete \"Delete\"");
            Do("type editTextDescription Travel", "tap Done");
            // A description takes the place of the type in the row label.
            Shows(On("Credit Cards"), "row 2: Travel ending in 9999");
            Assert.Equal("Travel", Cards(1001).Single(c => c.Id == card.Id).Description);

            Do("choose CreditCardsListViewMainListView Travel ending in 9999");
            On("Credit Card");
            Do("tap Delete");
            Assert.DoesNotContain("9999", On("Credit Cards"));
            // After the delete only the cards with ids 11 and 12 remain.
            Assert.Equal(new[] { 11, 12 }, Cards(1001).Select(c => c.Id));
        }

        [Fact]
        public void NameErrorsShowUnderTheirFieldsAndNoRequestIsSent()
        {
            OpenCard("ktanaka", "Credit Cards", "1");
            // The JSON of the cards before the attempt, compared afterwards, shows that nothing
            // was saved.
            var before = JsonConvert.SerializeObject(Cards(1002));
            // "type" with no text empties the first name; 21 letters is one over the 20 allowed.
            var screen = Do("type editTextFirstName", "type editTextLastName " + new string('L', 21), "tap Done");
            Shows(screen, "== Credit Card ==", "#editTextFirstName \"\" error: First Name can not be empty.",
                "#editTextLastName \"" + new string('L', 21) + "\" error: Last Name can not be more than 20 charaters.");
            // No progress indicator means no request was started.
            Assert.DoesNotContain("[progress]", screen);
            Assert.Equal(before, JsonConvert.SerializeObject(Cards(1002)));
        }

        [Fact]
        public void AnErrorTheServiceReturnsShowsUnderItsFieldAndOneWithNoEventsInAnAlert()
        {
            OpenCard("mlopez", "Credit Cards", "Add New Credit Card");
            // The service is stopped so the listener can take its address.
            Service.Stop();
            var fake = new HttpListener();
            fake.Prefixes.Add("http://localhost:5080/");
            fake.Start();
            new Thread(() =>
            {
                // The first answer names a field; the next ones are a page that is no response's JSON.
                var body = Encoding.UTF8.GetBytes("{\"Events\":[{\"EventClass\":2,\"TypeId\":\"1000\",\"Message\":\"Last Name is on file\",\"Reference\":\"lastname\"}]}");
                // Closing the listener in the finally block makes GetContext throw, which ends the
                // loop and the thread.
                try
                {
                    while (true)
                    {
                        var ctx = fake.GetContext();
                        // Every answer is a 400; only the body changes after the first.
                        ctx.Response.StatusCode = 400;
                        ctx.Response.ContentType = "application/json";
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                        body = Encoding.UTF8.GetBytes("<html>Bad Request</html>");
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
            try
            {
                var screen = Do(Form("Maria", "Lopez", "4000000000009999").Concat(new[] { "tap Done" }).ToArray());
                // The event's Reference "lastname" places its message under the last name field.
                Shows(screen, "== Credit Card ==", "#editTextLastName \"Lopez\" error: Last Name is on file");
                Assert.DoesNotContain("[progress]", screen);
                Assert.DoesNotContain("[dialog]", screen);
                // The second Done gets the HTML body, which has no events, so a general alert is
                // shown.
                Shows(Do("tap Done"), "== Credit Card ==", "[dialog] An error was encountered processing the request");
            }
            finally
            {
                fake.Close();
            }
        }

        [Fact]
        public void PayOptionsListsTheCardsAndChecksACardAddedFromIt()
        {
            // Account 1002's cards are listed with none checked.
            Shows(OpenCard("ktanaka", "Make Payment", null), "RadioButton \"Work Amex ending in 0005\" [off]", "RadioButton \"Disc ending in 1117\" [off]", "RadioButton \"Add New Credit Card\" [off]");
            Do("tap Add New Credit Card");
            Assert.DoesNotContain("#buttonDelete", On("Credit Card"));
            Do(Form("Ken", "Tanaka", "4000000000009999").Concat(new[] { "tap Done" }).ToArray());
            // A card added from Pay Options comes back checked.
            Shows(On("Pay Options"), "RadioButton \"Work Amex ending in 0005\" [off]", "RadioButton \"Visa ending in 9999\" [on]", "RadioButton \"Add New Credit Card\" [off]");
            // With the card checked, picking the minimum amount is enough to reach Pay Confirm.
            Do("tap radioBtnFakeMinAmt", "tap Confirm");
            On("Pay Confirm");
        }

        [Fact]
        public void ContactGTAShowsThePhoneEmailAndSite()
        {
            SignIn("mlopez");
            Do("tap Contact GTA");
            Shows(On("Contact GTA"), "#PhoneLabel \"671-555-0100\"", "#EmailLabel \"support@gta.example\"", "#SupportLabel \"http://www.gta.example\"");
        }

        [Fact]
        public void TheEnvironmentChosenInSettingsTakesTheNextSignIn()
        {
            // Settings opens from the login screen's menu before any sign-in, with Production
            // chosen.
            Do("follow " + LoginHost + "/esp/security/login", "menu Settings");
            Shows(On("Settings"), "RadioButton \"Production\" [on]", "RadioButton \"Test\" [off]");
            Shows(Do("tap Test"), "RadioButton \"Production\" [off]", "RadioButton \"Test\" [on]");
            Do("back");
            On("GTA Mobile");
            Service.Stop();
            // The default service is stopped and another is started on the second port, which the
            // Test environment uses.
            var test = StartService("http://localhost:5081/");
            try
            {
                SignIn("mlopez");
                // The base address shows that the sign-in went to the Test service.
                Assert.Equal("http://localhost:5081/", ServiceClient.GobalBaseAddress);
            }
            finally
            {
                // Only this second service is stopped here; the base class's Dispose stops the
                // first one again.
                test.Stop();
            }
        }
    }
}
