/*
 * Shows the account's last payment, balance, minimum due and due date, and links to the
 * transaction, payment, autopay and credit-card screens. Each link's tag picks a target in
 * action_Click; for every target but transactions, the credit cards are reloaded first and
 * GetCreditCardsCompleted starts the stored intent once they arrive. The paperless-bill switch
 * calls the account service directly and reverts itself on refusal or failure. RevertSwitch and
 * AccountChanged detach the switch handler while they set Checked from code, so only the user's
 * taps send updates.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;


namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "Bill & Pay", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class BillPayViewActivity : Activity
    {
        TextView textViewAmountBillPay;
        TextView textViewDateBillPay;
        TextView textViewMinAmtDueBillPay;
        TextView textViewCurrentBalanceBillPay;
        TextView textViewDueDateBillPay;
        Switch switchPaperlessBills;

        TextView textViewTransactions;
        TextView textViewMakePaymentBillPay;
        TextView textViewSetupAutopayBillPay;
        TextView textViewSetupCreditCardsBillPay;

        LinearLayout linearLayout1;

        ProgressDialog progress;

        /// <summary>
        /// Read from the launching intent; passed on to the transactions screen and used for
        /// paperless-bill updates.
        /// </summary>
        int AccountID;
        /// <summary>
        /// Requested switch state, kept so the completion handler reports and stores the value that
        /// was sent.
        /// </summary>
        bool isChecked;
        /// <summary>
        /// Set when turning off is refused; AlertOK then flips the switch back once the user
        /// dismisses the alert.
        /// </summary>
        bool shouldRevertSwitch;

        /// <summary>
        /// Target of the last tap, started only after the credit-card reload completes; a newer tap
        /// replaces it.
        /// </summary>
        Intent BillPayIntent;

        protected override void OnCreate(Bundle bundle)
        {
            progress = ProgressDialog.Show(this, "", "Loading Bill & Pay View...");

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_bill_pay_view);
            // GetInt yields 0 when the key is absent from the extras.
            AccountID = Intent.Extras.GetInt("AccountID");

            textViewAmountBillPay = FindViewById<TextView>(Resource.Id.textViewAmountBillPay);
            textViewDateBillPay = FindViewById<TextView>(Resource.Id.textViewDateBillPay);
            textViewMinAmtDueBillPay = FindViewById<TextView>(Resource.Id.textViewMinAmtDueBillPay);
            textViewCurrentBalanceBillPay = FindViewById<TextView>(Resource.Id.textViewCurrentBalanceBillPay);
            textViewDueDateBillPay = FindViewById<TextView>(Resource.Id.textViewDueDateBillPay);
            switchPaperlessBills = FindViewById<Switch>(Resource.Id.switchPaperlessBills);

            textViewTransactions = FindViewById<TextView>(Resource.Id.textViewTransactions);
            textViewMakePaymentBillPay = FindViewById<TextView>(Resource.Id.textViewMakePaymentBillPay);
            textViewSetupAutopayBillPay = FindViewById<TextView>(Resource.Id.textViewSetupAutopayBillPay);
            textViewSetupCreditCardsBillPay = FindViewById<TextView>(Resource.Id.textViewSetupCreditCardsBillPay);

            linearLayout1 = FindViewById<LinearLayout>(Resource.Id.fragment_autopayLinearLayout);

            // Fills the labels and the switch before the switch handler is attached, so loading
            // the account's setting sends no update.
            UpdateAccountControls();

            linearLayout1.Visibility = Android.Views.ViewStates.Visible;

            // Each tag maps a link to a case in action_Click; changing one means changing the
            // matching case.
            textViewTransactions.Tag = 1;
            textViewMakePaymentBillPay.Tag = 2;
            textViewSetupAutopayBillPay.Tag = 3;
            textViewSetupCreditCardsBillPay.Tag = 4;

            switchPaperlessBills.CheckedChange += switchPaperlessBills_CheckedChange;

            textViewTransactions.Click += action_Click;
            textViewMakePaymentBillPay.Click += action_Click;
            textViewSetupAutopayBillPay.Click += action_Click;
            textViewSetupCreditCardsBillPay.Click += action_Click;

            PostpaidApp.AccountChanged += AccountChanged;
            progress.Cancel();
        }

        protected override void OnDestroy()
        {
            PostpaidApp.AccountChanged -= AccountChanged;
            // Also removed here in case a credit-card reload is still pending when the activity
            // closes.
            PostpaidApp.LoadCreditCardsCompleted -= GetCreditCardsCompleted;

            base.OnDestroy();
        }

        protected void action_Click(object sender, EventArgs args)
        {
            // Reads back the number set in OnCreate to pick the target screen.
            int buttonTag = (int)(((TextView)sender).Tag);

            switch (buttonTag)
            {
                case 1:
                    BillPayIntent = new Intent(this, typeof(TransactionViewActivity));
                    BillPayIntent.PutExtra("AccountID", AccountID);
                    StartActivity(BillPayIntent);
                    break;
                case 2:
                    BillPayIntent = new Intent(this, typeof(PayOptionsViewActivity));
                    // Removing before adding keeps a single subscription after repeated taps, so
                    // the intent starts once per completion.
                    PostpaidApp.LoadCreditCardsCompleted -= GetCreditCardsCompleted;
                    PostpaidApp.LoadCreditCardsCompleted += GetCreditCardsCompleted;
                    PostpaidApp.LoadCreditCards();
                    break;
                case 3:
                    BillPayIntent = new Intent(this, typeof(AutopayViewActivity));
                    PostpaidApp.LoadCreditCardsCompleted -= GetCreditCardsCompleted;
                    PostpaidApp.LoadCreditCardsCompleted += GetCreditCardsCompleted;
                    PostpaidApp.LoadCreditCards();
                    break;
                case 4:
                    BillPayIntent = new Intent(this, typeof(CreditCardsViewActivity));
                    PostpaidApp.LoadCreditCardsCompleted -= GetCreditCardsCompleted;
                    PostpaidApp.LoadCreditCardsCompleted += GetCreditCardsCompleted;
                    PostpaidApp.LoadCreditCards();
                    break;
            }
        }

        protected void GetCreditCardsCompleted(object sender, RESTAsyncCallbackArgs<GetCreditCardsResponse> args)
        {
            RunOnUiThread(() =>
            {
                // Detached first so a later credit-card reload started elsewhere does not open
                // this screen again.
                PostpaidApp.LoadCreditCardsCompleted -= GetCreditCardsCompleted;

                if (args.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler<GetCreditCardsResponse>(this, progress, args);
                    return;
                }

                // Starts whichever intent the last tap stored.
                StartActivity(BillPayIntent);
            });
        }

        protected void UpdateAccountControls()
        {
            // Null amounts show as zero in currency format; a null payment date shows N/A and a
            // null due date an empty label.
            textViewAmountBillPay.Text = string.Format("{0:C}", PostpaidApp.Account.LastPaymentAmount == null ? 0.00 : PostpaidApp.Account.LastPaymentAmount);
            textViewDateBillPay.Text = PostpaidApp.Account.LastPaymentDate == null ? "N/A" : PostpaidApp.Account.LastPaymentDate.Value.ToString("MM/dd/yyyy");
            textViewMinAmtDueBillPay.Text = string.Format("{0:C}", PostpaidApp.Account.MinAmountDue == null ? 0.00 : PostpaidApp.Account.MinAmountDue);
            textViewCurrentBalanceBillPay.Text = string.Format("{0:C}", PostpaidApp.Account.Balance == null ? 0.00 : PostpaidApp.Account.Balance);
            textViewDueDateBillPay.Text = PostpaidApp.Account.DueDate == null ? "" : PostpaidApp.Account.DueDate.Value.ToString("MM/dd/yyyy");
            switchPaperlessBills.Checked = PostpaidApp.Account.PaperlessBillEnabled.Value;
        }

        protected void AccountChanged(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                // The account's own setting is shown without the switch's handler, which is for the user's changes.
                switchPaperlessBills.CheckedChange -= switchPaperlessBills_CheckedChange;
                UpdateAccountControls();
                switchPaperlessBills.CheckedChange += switchPaperlessBills_CheckedChange;
            });
        }

        /// <summary>
        /// Turning on is always sent. Turning off is sent only from one month after the last change
        /// date: with PaperlessBillEnabledOn on the 10th of a month, the earliest allowed day is
        /// the 10th of the next month. Otherwise an alert names that day and the switch flips back
        /// when OK is pressed.
        /// </summary>
        protected void switchPaperlessBills_CheckedChange(object sender, EventArgs args)
        {
            progress = ProgressDialog.Show(this, "", "Updating Paperless Bill settings...");

            // A null change date becomes DateTime.MinValue, so the one-month limit has long passed
            // and turning off is allowed.
            var turnOnDate = PostpaidApp.Account.PaperlessBillEnabledOn.GetValueOrDefault();
            var turnOffDate = turnOnDate.AddMonths(1);

            isChecked = switchPaperlessBills.Checked;
            // Blocks further taps until the service replies or the refused change is reverted.
            switchPaperlessBills.Clickable = false;

            if (isChecked)
            {
                // A new client per request; in Async mode the result comes back through
                // UpdatePaperlessBillSettingsCompleted.
                var client = new AccountClient();

                client.Mode = ServiceMode.Async;
                client.UpdatePaperlessBillSettingsCompleted += UpdatePaperlessBillSettingsResponseCompleted;
                client.UpdatePaperlessBillSettings(AccountID, true);
                return;
            }

            if (DateTime.Now.Date >= turnOffDate)
            {
                var client = new AccountClient();

                client.Mode = ServiceMode.Async;
                client.UpdatePaperlessBillSettingsCompleted += UpdatePaperlessBillSettingsResponseCompleted;
                client.UpdatePaperlessBillSettings(AccountID, false);
                return;
            }

            // The switch stays in the user's position until OK is pressed, when AlertOK reverts
            // it.
            ShowAlert("You cannot disable Paperless Bill until " + turnOffDate.ToString("MM/dd/yyyy"));
            shouldRevertSwitch = true;
            progress.Cancel();
        }

        protected void ShowAlert(string message)
        {
            var alert = new AlertDialog.Builder(this);
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", AlertOK);
            // Not cancelable, so OK is the only way out and the revert in AlertOK always runs.
            alert.SetCancelable(false);
            alert.Show();
        }

        protected void AlertOK(object sender, EventArgs e)
        {
            if (shouldRevertSwitch)
            {
                RevertSwitch();
            }
        }

        /// <summary>
        /// Flips the switch with its handler detached so the flip sends no update, then clears the
        /// flag and allows taps again.
        /// </summary>
        protected void RevertSwitch()
        {
            switchPaperlessBills.CheckedChange -= switchPaperlessBills_CheckedChange;
            switchPaperlessBills.Checked = !switchPaperlessBills.Checked;
            switchPaperlessBills.CheckedChange += switchPaperlessBills_CheckedChange;

            shouldRevertSwitch = false;
            switchPaperlessBills.Clickable = true;
        }

        /// <summary>
        /// Paperless Bill changed response complete method.
        /// </summary>
        /// <param name="sender">Sender. </param>
        /// <param name="args">Args.</param>
        protected void UpdatePaperlessBillSettingsResponseCompleted(object sender, RESTAsyncCallbackArgs<UpdatePaperlessBillSettingsResponse> args)
        {
            // On failure the switch is flipped back to its state before the tap; on success the
            // shared account records the new state and today as the change date, which starts the
            // next one-month limit.
            RunOnUiThread(() =>
            {
                if (args.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler<UpdatePaperlessBillSettingsResponse>(this, progress, args);
                    RevertSwitch();
                }
                else
                {
                    Toast.MakeText(this, "Paperless Bill has been turned " + (isChecked ? "On" : "Off"), ToastLength.Long).Show();
                    PostpaidApp.Account.PaperlessBillEnabled = isChecked;
                    PostpaidApp.Account.PaperlessBillEnabledOn = DateTime.Now.Date;
                    progress.Cancel();
                }

                switchPaperlessBills.Clickable = true;
            });
        }
    }
}
