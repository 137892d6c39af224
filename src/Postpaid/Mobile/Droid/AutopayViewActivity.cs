/*
 * Lets the user edit the account's autopay settings and send them to the server. OnCreate copies
 * the current settings from PostpaidApp.Account twice, into the editable AutoPay fields and into
 * the Beginning snapshot, then fills the switch, date buttons, day-of-month spinner and
 * credit-card radio group from them; each control's handler writes back only into the editable
 * fields. buttonDoneAutopay_Click validates those fields and compares them with the snapshot
 * before calling PostpaidApp.UpdateAutoPaySettings. When that completes, the account is reloaded,
 * and only after the reload succeeds does the activity close. The two app-wide handlers attached
 * in OnCreate are detached in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Widget;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Contract;


namespace GTA.Postpaid.Mobile.Droid
{
    /// <summary>
    /// The Autopay view controller.
    /// </summary>
    [Activity(Label = "Autopay", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class AutopayViewActivity : Activity
    {
        /// <summary>
        /// Dialog ids passed to ShowDialog and switched on in OnCreateDialog; each id picks which
        /// date callback its picker reports to.
        /// </summary>
        const int DATE_DIALOG_START_DATE = 0;
        const int DATE_DIALOG_END_DATE = 1;

        LinearLayout linearLayout1;
        Switch switchAutopayInvoices;
        Spinner spinnerDayOfMonth;
        Button buttonStartDate;
        Button buttonEndDate;
        RadioGroup radioGroupCreditCards;
        Button buttonDoneAutopay;

        ProgressDialog progress;

        /// <summary>
        /// Working copy of the settings: the control handlers update these and
        /// buttonDoneAutopay_Click validates and sends them. Null means the account had no value
        /// and the user has not picked one.
        /// </summary>
        bool? AutoPayEnabled;
        int? AutoPayDayOfMonth;
        DateTime? AutoPayStartDate;
        DateTime? AutoPayEndDate;
        int? AutoPayCreditCardId;

        /// <summary>
        /// Snapshot taken once in OnCreate and never changed, used to tell whether anything was
        /// edited and whether autopay was on when the screen opened.
        /// </summary>
        bool? BeginningAutoPayEnabled;
        int? BeginningAutoPayDayOfMonth;
        DateTime? BeginningAutoPayStartDate;
        DateTime? BeginningAutoPayEndDate;
        int? BeginningAutoPayCreditCardId;

        /// <summary>
        /// Seed date for the pickers, starting at today; each pick, even one rejected as being in
        /// the past, overwrites it.
        /// </summary>
        DateTime date;

        private AlertDialog.Builder alertTest;

        /// <summary>
        /// Card last chosen in the radio group; stays null until CreditCardSelected runs with an id
        /// found in PostpaidApp.CreditCards.
        /// </summary>
        CreditCard selectedCreditCard;
        /// <summary>
        /// Values 1 to 28 backing the day-of-month spinner.
        /// </summary>
        int[] itemsMonthDays;

        protected override void OnCreate(Bundle bundle)
        {
            // The progress dialog is shown before the layout is set and closed at the end of
            // OnCreate, while the form stays invisible until every control is filled.
            progress = ProgressDialog.Show(this, "", "Loading Autopay View...");

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.fragment_autopay);

            switchAutopayInvoices = FindViewById<Switch>(Resource.Id.switchAutopayInvoices);
            spinnerDayOfMonth = FindViewById<Spinner>(Resource.Id.spinnerDayOfMonth);
            buttonStartDate = FindViewById<Button>(Resource.Id.buttonStartDate);
            buttonEndDate = FindViewById<Button>(Resource.Id.buttonEndDate);
            buttonDoneAutopay = FindViewById<Button>(Resource.Id.buttonDoneAutopay);
            radioGroupCreditCards = FindViewById<RadioGroup>(Resource.Id.radioGroupCreditCards);
            linearLayout1 = FindViewById<LinearLayout>(Resource.Id.fragment_autopayLinearLayout);

            // Attached before the group is filled, so any check made while LoadCreditCards fills
            // it goes through CreditCardSelected.
            radioGroupCreditCards.CheckedChange += CreditCardSelected;

            linearLayout1.Visibility = Android.Views.ViewStates.Invisible;

            date = DateTime.Today;
            buttonStartDate.Text = date.ToString("MM/dd/yyyy");
            buttonEndDate.Text = date.ToString("MM/dd/yyyy");

            alertTest = new AlertDialog.Builder(this);
            alertTest.SetPositiveButton("OK", (sender, args) =>
            {
                return;
            });

            AutoPayEnabled = PostpaidApp.Account.AutoPayEnabled;
            AutoPayDayOfMonth = PostpaidApp.Account.AutoPayDayOfMonth;
            AutoPayStartDate = PostpaidApp.Account.AutoPayStartDate;
            AutoPayEndDate = PostpaidApp.Account.AutoPayEndDate;
            AutoPayCreditCardId = PostpaidApp.Account.AutoPayCreditCardId;

            BeginningAutoPayEnabled = PostpaidApp.Account.AutoPayEnabled;
            BeginningAutoPayDayOfMonth = PostpaidApp.Account.AutoPayDayOfMonth;
            BeginningAutoPayStartDate = PostpaidApp.Account.AutoPayStartDate;
            BeginningAutoPayEndDate = PostpaidApp.Account.AutoPayEndDate;
            BeginningAutoPayCreditCardId = PostpaidApp.Account.AutoPayCreditCardId;

            if (PostpaidApp.Account.AutoPayEnabled == true && PostpaidApp.Account.AutoPayEnabled != null)
                switchAutopayInvoices.Checked = true;
            else
                switchAutopayInvoices.Checked = false;

            // A missing date leaves the button blank and the matching AutoPay field null, so Done
            // reports it until the user picks a date.
            if (PostpaidApp.Account.AutoPayStartDate == null)
                buttonStartDate.Text = "";
            else
                buttonStartDate.Text = PostpaidApp.Account.AutoPayStartDate.Value.ToString("MM/dd/yyyy");

            if (PostpaidApp.Account.AutoPayEndDate == null)
                buttonEndDate.Text = "";
            else
                buttonEndDate.Text = PostpaidApp.Account.AutoPayEndDate.Value.ToString("MM/dd/yyyy");

            itemsMonthDays = GetMonthDays().ToArray();

            var adapter = new ArrayAdapter<int>(this, Android.Resource.Layout.SimpleSpinnerItem, itemsMonthDays);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerDayOfMonth.Adapter = adapter;
            spinnerDayOfMonth.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinnerDayOfMonth_ItemSelected);

            // List.Find returns null when no card has AutoPayCreditCardId, so LoadCreditCards then
            // gets no current card.
            GlobalMethods.LoadCreditCards(this, radioGroupCreditCards, PostpaidApp.CreditCards.Find(c => c.Id == AutoPayCreditCardId));

            // These subscriptions are removed in OnDestroy; otherwise the app would keep calling
            // into this activity after it is destroyed.
            PostpaidApp.CreditCardChanged += CreditCardChanged;
            PostpaidApp.UpdateAutoPaySettingsCompleted += UpdateAutoPaySettingsCompleted;

            // The list starts at 1, so a stored day of 15 sits at position 14; a null day looks up
            // 0, which is not in the list.
            var spinnerPosition = adapter.GetPosition(AutoPayDayOfMonth ?? default(int));
            spinnerDayOfMonth.SetSelection(spinnerPosition);

            // Handlers are attached only after the controls are set from the account, so setting
            // Checked and the button texts above runs none of them.
            switchAutopayInvoices.CheckedChange += switchAutopayInvoices_CheckedChange;

            buttonStartDate.Click += (sender, args) => ShowDialog(DATE_DIALOG_START_DATE);
            buttonEndDate.Click += (sender, args) => ShowDialog(DATE_DIALOG_END_DATE);
            buttonDoneAutopay.Click += buttonDoneAutopay_Click;

            progress.Cancel();
            linearLayout1.Visibility = Android.Views.ViewStates.Visible;
        }

        protected override void OnDestroy()
        {
            PostpaidApp.CreditCardChanged -= CreditCardChanged;
            PostpaidApp.UpdateAutoPaySettingsCompleted -= UpdateAutoPaySettingsCompleted;

            base.OnDestroy();
        }

        protected void switchAutopayInvoices_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            var isChecked = switchAutopayInvoices.Checked;

            if (isChecked)
                AutoPayEnabled = true;
            else
                AutoPayEnabled = false;
        }

        /// <summary>
        /// Called by ShowDialog with the id from a date button. Activity keeps the dialog it builds
        /// per id, so each picker reads date only the first time it is shown. DatePickerDialog
        /// takes a zero-based month, so March (Month 3) is passed as 2.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_START_DATE:
                    return new DatePickerDialog(this, OnStartDateSet, date.Year, date.Month - 1, date.Day);
                case DATE_DIALOG_END_DATE:
                    return new DatePickerDialog(this, OnEndDateSet, date.Year, date.Month - 1, date.Day);
            }
            return null;
        }

        /// <summary>
        /// Rejects a date before today: the alert is shown and neither the button nor
        /// AutoPayStartDate changes, though date keeps the rejected value. Today itself is
        /// accepted.
        /// </summary>
        protected void OnStartDateSet(object sender, DatePickerDialog.DateSetEventArgs args)
        {
            date = args.Date;

            if (date < DateTime.Now.Date)
            {
                var alert = new AlertDialog.Builder(this);
                alert.SetPositiveButton("OK", (senderAlert, e) =>
                {
                    return;
                });
                alert.SetMessage("AutoPay Start Date cannot be set in the past.").Show();
                return;
            }
            buttonStartDate.Text = date.ToString("MM/dd/yyyy");
            AutoPayStartDate = date;
        }

        /// <summary>
        /// Same rule as OnStartDateSet for the end date; its order against the start date is
        /// checked only in buttonDoneAutopay_Click.
        /// </summary>
        protected void OnEndDateSet(object sender, DatePickerDialog.DateSetEventArgs args)
        {
            date = args.Date;

            if (date < DateTime.Now.Date)
            {
                var alert = new AlertDialog.Builder(this);
                alert.SetPositiveButton("OK", (senderAlert, e) =>
                {
                    return;
                });
                alert.SetMessage("AutoPay End Date cannot be set in the past.").Show();
                return;
            }
            buttonEndDate.Text = date.ToString("MM/dd/yyyy");
            AutoPayEndDate = date;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure with an alert; the update is
        /// sent only when every check passes and something differs from the snapshot.
        /// </summary>
        protected void buttonDoneAutopay_Click(object sender, EventArgs args)
        {
            var alert = new AlertDialog.Builder(this);
            alert.SetPositiveButton("OK", (senderAlert, e) =>
            {
                return;
            });

            // The card is read from the radio selection when Done is pressed; with no selection it
            // becomes null.
            AutoPayCreditCardId = selectedCreditCard?.Id;

            // Blocks saving only when autopay was off at open and is still off; switching it from
            // on to off gets through to the update.
            if ((BeginningAutoPayEnabled == false || BeginningAutoPayEnabled == null) && (AutoPayEnabled == false || AutoPayEnabled == null))
            {
                alert.SetMessage("AutoPay has not been enabled yet. Please Enable for changes to take affect.").Show();
                return;
            }

            if (AutoPayDayOfMonth == null)
            {
                alert.SetMessage("Please select an appropriate AutoPay Day of Month.").Show();
                return;
            }

            if (AutoPayStartDate == null)
            {
                alert.SetMessage("Start Date cannot be empty.").Show();
                return;
            }

            if (AutoPayEndDate == null)
            {
                alert.SetMessage("End Date cannot be empty.").Show();
                return;
            }

            // An end one day before the start stops here; equal dates stop at the next check, so
            // the end must be at least one day after the start.
            if (AutoPayEndDate < AutoPayStartDate)
            {
                alert.SetMessage("AutoPay End Date cannot be before AutoPay Start Date.").Show();
                return;
            }

            if (AutoPayStartDate == AutoPayEndDate)
            {
                alert.SetMessage("AutoPay Start Date and End Date cannot be the same.").Show();
                return;
            }

            // Nullable Equals compares values, so two nulls count as equal; when every field
            // matches the snapshot nothing is sent.
            if (AutoPayEnabled.Equals(BeginningAutoPayEnabled) &&
                AutoPayDayOfMonth.Equals(BeginningAutoPayDayOfMonth) &&
                AutoPayStartDate == BeginningAutoPayStartDate &&
                AutoPayEndDate == BeginningAutoPayEndDate &&
                AutoPayCreditCardId.Equals(BeginningAutoPayCreditCardId))
            {
                alert.SetMessage("No changes have been made.").Show();
                return;
            }

            // This dialog stays up until GetAccountLoadAccountCompleted closes it after the
            // reload, or is handed to GlobalExceptionHandler on an error.
            progress = ProgressDialog.Show(this, "", "Updating AutoPay Settings..");
            // The result arrives through UpdateAutoPaySettingsCompleted, which OnCreate
            // subscribed.
            PostpaidApp.UpdateAutoPaySettings(AutoPayEnabled.Value, AutoPayDayOfMonth.Value,
                AutoPayStartDate.Value,
                AutoPayEndDate.Value,
                AutoPayCreditCardId.Value);
        }

        /// <summary>
        /// Radio ids are matched against card ids, so each button must carry its card's Id. An id
        /// with no matching card opens CreditCardInfoViewActivity instead and leaves
        /// selectedCreditCard unchanged.
        /// </summary>
        protected void CreditCardSelected(object sender, RadioGroup.CheckedChangeEventArgs args)
        {
            int selectedCreditCardIndex = PostpaidApp.CreditCards.FindIndex(c => c.Id == args.CheckedId);
            if (selectedCreditCardIndex == -1)
            {
                StartActivity(typeof(CreditCardInfoViewActivity));
                return;
            }

            selectedCreditCard = PostpaidApp.CreditCards[selectedCreditCardIndex];
        }

        protected void CreditCardChanged(object sender, CreditCardChangedArgs e)
        {
            // The rebuild of the radio group is posted to the UI thread, since the event is
            // handled through RunOnUiThread rather than on the caller's thread.
            RunOnUiThread(() => 
            {
                GlobalMethods.LoadCreditCards(this, radioGroupCreditCards, e.CreditCard);
            });
        }

        /// <summary>
        /// On success the account is reloaded so PostpaidApp.Account holds the saved settings; the
        /// handler is attached just before LoadAccount so it receives that reload.
        /// </summary>
        protected void UpdateAutoPaySettingsCompleted(object sender, RESTAsyncCallbackArgs<UpdateAutoPaySettingsResponse> args)
        {
            RunOnUiThread(() =>
            {
                if (args.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler<UpdateAutoPaySettingsResponse>(this, progress, args);
                    return;
                }

                PostpaidApp.LoadAccountCompleted += GetAccountLoadAccountCompleted;
                PostpaidApp.LoadAccount();
            });
        }

        private void GetAccountLoadAccountCompleted(object sender, RESTAsyncCallbackArgs<GetAccountResponse> e)
        {
            RunOnUiThread(() => 
            {
                // Detached first so it runs once per save and does not stay attached to the app
                // after this activity finishes.
                PostpaidApp.LoadAccountCompleted -= GetAccountLoadAccountCompleted;

                if (e.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler<GetAccountResponse>(this, progress, e);
                    return;
                }
                progress.Cancel();
                Toast.MakeText(this, "AutoPay information has been updated", ToastLength.Short).Show();
                // Closing happens only after a successful reload, so the next screen reads the
                // updated account.
                Finish();
            });
        }

        /// <summary>
        /// Stops at 28, the last day that every month has.
        /// </summary>
        public static List<int> GetMonthDays()
        {
            var days = new List<int>();
            for (int day = 1; day <= 28; day++)
            {
                days.Add(day);
            }

            return days;
        }

        protected void spinnerDayOfMonth_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs args)
        {
            var spinner = (Spinner)sender;
            // The adapter holds ints, so the item converts back to the chosen day; position 0
            // gives day 1.
            AutoPayDayOfMonth = (int)spinner.GetItemAtPosition(args.Position);
        }
    }
}
