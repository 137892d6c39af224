/*
 * Drives the app's Bill & Pay screens by the device commands of the base class, and checks both
 * the screen text and, through AccountClient, what the local service stored for accounts 1001 and
 * 1002. Each test signs in through OpenBillPay and then alternates Do, which runs commands, with
 * On, which waits for the named screen; an assertion only reads the new screen after that wait.
 * One test makes a payment from code by calling PostpaidApp.CreatePayment and waiting on its
 * completion event. Expected dates are built from DateTime.Today, so the checks hold on any day
 * the tests run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Android.Host;
using Android.Views;
using Android.Widget;
using GTA.Core.Service.Client;
using GTA.Postpaid.Mobile;
using GTA.Postpaid.Mobile.Droid;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;
using Xunit;

namespace GTA.Tests
{
    public class BillAndPayTests : AppTest
    {
        /// <summary>
        /// Screen text of the paperless switch: its view id, its label and a space, to which the
        /// tests append "[on]" or "[off]".
        /// </summary>
        const string Paperless = "#switchPaperlessBills \"Paperless Bill\" ";
        /// <summary>
        /// The month/day/year form the screens show, while Day gives the year-month-day form the
        /// "date" command takes.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("MM/dd/yyyy");

        /// <summary>
        /// Day(7) is a week from today; negative values give past dates, which the autopay checks
        /// use to bring the "in the past" alerts.
        /// </summary>
        static string Day(int days) { return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd"); }

        // The account as the service stand-in holds it.
        static Account Saved(int id) { return new AccountClient().GetById(id).Account; }

        /// <summary>
        /// Gives the text of the Bill &amp; Pay screen once it is on top.
        /// </summary>
        string OpenBillPay(string user)
        {
            SignIn(user);
            Do("tap Bill & Pay");
            return On("Bill & Pay");
        }

        [Fact]
        public void BillPayShowsTheSummaryAndPaperlessTurnsOnThenIsRefusedOffWithinAMonth()
        {
            // The figures come from the stored account 1002, and its paperless switch starts off.
            Shows(OpenBillPay("ktanaka"), "#textViewAmountBillPay \"$80.00\"", "#textViewDateBillPay \"12/01/2026\"", "#textViewMinAmtDueBillPay \"$35.00\"",
                "#textViewCurrentBalanceBillPay \"$92.15\"", "#textViewDueDateBillPay \"01/05/2027\"", Paperless + "[off]");
            // ktanaka has never had paperless bills: the account has no date of turning them on.
            Assert.Null(Saved(1002).PaperlessBillEnabledOn);

            // Turning paperless on is saved at once and confirmed by a toast.
            Shows(Do("tap switchPaperlessBills"), Paperless + "[on]", "[toast] Paperless Bill has been turned On");
            Assert.True(Saved(1002).PaperlessBillEnabled);

            // Turning it off within a month is refused: the switch shows off while the dialog
            // names the date one month from today.
            Shows(Do("tap switchPaperlessBills"), Paperless + "[off]", "[dialog] You cannot disable Paperless Bill until " + DateTime.Today.AddMonths(1).ToString("MM/dd/yyyy"));
            // After OK the switch goes back to on, and the saved account still has paperless
            // enabled.
            Shows(Do("button OK"), Paperless + "[on]");
            Assert.True(Saved(1002).PaperlessBillEnabled);
        }

        [Fact]
        public void TransactionsListBillsAndPaymentsAndABillOpensItsPdf()
        {
            OpenBillPay("mlopez");
            Do("tap Transactions");
            // Each row shows date, kind and id, amount and what is still owed; a payment row owes
            // $0.00.
            Shows(On("Bills & Payments"), "row 0: 12/05/26 | Bill 5005 | $185.40 $185.40", "row 1: 11/20/26 | Payment 5004 | $120.00 $0.00");
            string icons = "";
            // One letter per row: "B" where the bill icon is visible, "-" where it is not, so
            // "B-B-B" means rows 0, 2 and 4 are bills.
            AndroidHost.Run(() =>
            {
                var list = Phone.Top.ContentView.Descendants().OfType<ListView>().First();
                for (int i = 0; i < list.Adapter.Count; i++)
                    icons += list.Adapter.GetView(i, null, list).FindViewById<ImageView>(Resource.Id.BillPayViewRowImageViewBillPayIcon).Visibility == ViewStates.Visible ? "B" : "-";
            });
            Assert.Equal("B-B-B", icons);

            // Choosing a payment row opens nothing: after a one-second wait the list screen is
            // still on top.
            Shows(Do("choose BillPayViewRowMainListView 1", "wait 1"), "== Bills & Payments ==");
            Do("choose BillPayViewRowMainListView 0");
            var screen = On("Bill View");
            // Takes the rest of the line after "url=", trimmed.
            var url = screen.Substring(screen.IndexOf("url=") + 4).Split('\n')[0].Trim();
            // The bill's address holds account 1001 and ends with the token the client got at
            // sign-in.
            Assert.EndsWith("BillPDF.svc/1001/202612/1/" + ServiceClient.GlobalSecurityToken, url);
            // Fetching it must give a document that opens with the PDF header "%PDF".
            using (var reader = new StreamReader(WebRequest.Create(url).GetResponse().GetResponseStream()))
                Assert.StartsWith("%PDF", reader.ReadToEnd());
        }

        [Fact]
        public void APaymentLowersTheBalanceAndKeepsThePaperlessSwitchAsLeft()
        {
            OpenBillPay("mlopez");
            // Account 1001 starts with paperless on, so this tap turns it off.
            Shows(Do("tap switchPaperlessBills"), "[toast] Paperless Bill has been turned Off");
            Assert.False(Saved(1001).PaperlessBillEnabled);

            Do("tap Make Payment");
            Shows(On("Pay Options"), "#radioBtnFakeMinAmt \"$60.00\"", "#radioBtnFakeCurBal \"$185.40\"", "#textPaymentDate \"" + Today + "\"", "\"Visa ending in 1111\"", "\"MC ending in 4444\"");
            // Confirm checks the amount before the card, and each alert must be dismissed with OK
            // before the next command.
            Shows(Do("tap Confirm"), "[dialog] No Payment Amount selected! Please select an appropriate Payment Amount");
            Shows(Do("button OK", "tap radioBtnFakeMinAmt", "tap Confirm"), "[dialog] No Credit Card selected! Please select a Credit Card");
            Do("button OK", "tap MC ending in 4444", "tap Confirm");
            Shows(On("Pay Confirm"), "#textPayAmt \"$60.00\"", "#textPayDate \"" + Today + "\"", "#textCreditCard \"MC ending in 4444\"");
            // A confirm screen left with Back takes no part in the payment made from the next one.
            Do("back");
            On("Bill & Pay");
            Do("tap Make Payment");
            On("Pay Options");
            Do("tap radioBtnFakeMinAmt", "tap MC ending in 4444", "tap Confirm");
            On("Pay Confirm");
            // Only this second confirm screen makes a payment; the dialog gives its confirmation
            // number.
            Shows(Do("tap Pay"), "[dialog] Confirmation Number: 5009");
            Do("button OK");
            var screen = On("Bill & Pay");
            // After paying the $60 minimum, the minimum due is $0.00 and the balance is $185.40 -
            // $60.00 = $125.40; the paperless switch stays as it was left.
            Shows(screen, "#textViewAmountBillPay \"$60.00\"", "#textViewDateBillPay \"" + Today + "\"", "#textViewMinAmtDueBillPay \"$0.00\"",
                "#textViewCurrentBalanceBillPay \"$125.40\"", Paperless + "[off]");
            Assert.DoesNotContain("[dialog]", screen);
            Assert.False(Saved(1001).PaperlessBillEnabled);
        }

        [Fact]
        public void APaymentBelowTheMinimumDueLeavesTheRestDue()
        {
            OpenBillPay("ktanaka");
            // The test blocks on this until the handler sets it, and fails if that takes more than
            // 10 seconds.
            var paid = new ManualResetEventSlim();
            RESTAsyncCallbackEventHandler<CreatePaymentResponse> done = (s, e) => paid.Set();
            PostpaidApp.CreatePaymentCompleted += done;
            try
            {
                // Pays 10 from code rather than from the screens.
                PostpaidApp.CreatePayment(10, 21);
                Assert.True(paid.Wait(10000));
            }
            finally
            {
                // Removed in finally so the handler stays off PostpaidApp's event in later tests,
                // even when the wait fails.
                PostpaidApp.CreatePaymentCompleted -= done;
            }
            // The open Bill & Pay screen picks up the payment: minimum $35 - $10 = $25 and balance
            // $92.15 - $10 = $82.15.
            Shows(Do("wait 1"), "#textViewMinAmtDueBillPay \"$25.00\"", "#textViewCurrentBalanceBillPay \"$82.15\"");
            Assert.Equal(25, Saved(1002).MinAmountDue);
        }

        [Fact]
        public void AutopayIsTurnedOnWithItsDayDatesAndCard()
        {
            OpenBillPay("ktanaka");
            Do("tap Setup Autopay");
            // Account 1002 starts with autopay off and no dates.
            Shows(On("Autopay"), "#switchAutopayInvoices \"Autopay\" [off]", "#buttonStartDate \"\"", "#buttonEndDate \"\"");
            // Done is refused while the switch is off.
            Shows(Do("tap Done"), "[dialog] AutoPay has not been enabled yet. Please Enable for changes to take affect.");
            Do("button OK");
            // Turns autopay on with day 20, a start a week ahead, an end 400 days ahead and a
            // card.
            Do("tap switchAutopayInvoices", "choose spinnerDayOfMonth 20", "tap buttonStartDate", "date " + Day(7), "button OK",
                "tap buttonEndDate", "date " + Day(400), "button OK", "tap Disc ending in 1117");
            // Meanwhile paperless bills are turned on from another phone: the reload after Done shows it, and sends nothing.
            Assert.True(new AccountClient().UpdatePaperlessBillSettings(1002, true).Success);
            Shows(Do("tap Done"), "[toast] AutoPay information has been updated");
            Shows(On("Bill & Pay"), Paperless + "[on]");
            var saved = Saved(1002);
            // Card id 22 is the card tapped on the screen.
            Assert.Equal(new object[] { true, 20, DateTime.Today.AddDays(7), DateTime.Today.AddDays(400), 22 },
                new object[] { saved.AutoPayEnabled, saved.AutoPayDayOfMonth, saved.AutoPayStartDate, saved.AutoPayEndDate, saved.AutoPayCreditCardId });

            Do("tap Setup Autopay");
            // Reopening shows every saved choice, with the chosen card checked.
            Shows(On("Autopay"), "#switchAutopayInvoices \"Autopay\" [on]", "selected: 20", "#buttonStartDate \"" + DateTime.Today.AddDays(7).ToString("MM/dd/yyyy") + "\"",
                "#buttonEndDate \"" + DateTime.Today.AddDays(400).ToString("MM/dd/yyyy") + "\"", "\"Disc ending in 1117\" [on]");
        }

        [Fact]
        public void AutopayChecksEachShowTheirAlert()
        {
            OpenBillPay("mlopez");
            Do("tap Setup Autopay");
            // Account 1001 starts with autopay on, day 15 and its Visa card.
            Shows(On("Autopay"), "#switchAutopayInvoices \"Autopay\" [on]", "selected: 15", "#buttonStartDate \"01/15/2027\"", "#buttonEndDate \"12/15/2027\"",
                "\"Visa ending in 1111\" [on]");
            // Only the day changed: saved with the card on file, which is checked again when the screen reopens.
            Shows(Do("choose spinnerDayOfMonth 16", "tap Done"), "[toast] AutoPay information has been updated");
            On("Bill & Pay");
            // Card 11 is the Visa card, kept although only the day was changed.
            Assert.Equal(new int?[] { 16, 11 }, new[] { Saved(1001).AutoPayDayOfMonth, Saved(1001).AutoPayCreditCardId });
            Do("tap Setup Autopay");
            Shows(On("Autopay"), "selected: 16", "\"Visa ending in 1111\" [on]");
            // Each check: the user's commands, then the alert they bring.
            foreach (var check in new[] {
                new[] { "tap Done", "No changes have been made." },
                new[] { "tap buttonStartDate", "date " + Day(-1), "button OK", "AutoPay Start Date cannot be set in the past." },
                new[] { "tap buttonEndDate", "date " + Day(-1), "button OK", "AutoPay End Date cannot be set in the past." },
                new[] { "tap buttonStartDate", "date " + Day(20), "button OK", "tap buttonEndDate", "date " + Day(10), "button OK", "tap Done", "AutoPay End Date cannot be before AutoPay Start Date." },
                new[] { "tap buttonEndDate", "date " + Day(20), "button OK", "tap Done", "AutoPay Start Date and End Date cannot be the same." } })
            {
                // The last item of a check is the alert and the rest are commands; dates set in
                // one check remain for the next, so the last check's end Day(20) equals the start
                // Day(20) set before it.
                Shows(Do(check.Take(check.Length - 1).ToArray()), "[dialog] " + check.Last());
                Do("button OK");
            }

            // Saved with autopay off, the next Done is refused until it is enabled again.
            Do("tap switchAutopayInvoices", "tap buttonEndDate", "date " + Day(30), "button OK", "tap Done");
            On("Bill & Pay");
            // Done with the switch off saves autopay as disabled.
            Assert.False(Saved(1001).AutoPayEnabled);
            Do("tap Setup Autopay");
            On("Autopay");
            // After reopening, changing only the card is refused, as autopay is still off.
            Shows(Do("tap Visa ending in 1111", "tap Done"), "[dialog] AutoPay has not been enabled yet. Please Enable for changes to take affect.");
        }
    }
}
