/*
 * Edits a credit card held by PostpaidApp. OnCreate looks up the card by the id in the intent,
 * then either fills the form from that card or hides Delete for a new card, and subscribes to the
 * app's create, update and delete completion events. Done builds a CreditCard from the form and
 * checks it with CreditCardValidator, showing errors under the fields on failure; otherwise it
 * calls CreateCreditCard or UpdateCreditCard behind a progress dialog. The single generic handler
 * CreditCardCompleted cancels that dialog and either shows service errors or closes the screen.
 * The expiry is held in expiresMM and expiresYYYY, and the card type in cardType.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using DroidExpirationDatePicker;

using GTA.Core.Mobile.Droid;
using GTA.Core.Service.Client;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
    /// <summary>
    /// Adds a credit card, or edits or deletes the card whose id comes in the "CreditCardId" extra.
    /// </summary>
    [Activity(Label = "Credit Card", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class CreditCardInfoViewActivity : Activity
    {
        ScrollView scrollView1;
        EditText editTextFirstName;
        EditText editTextLastName;
        EditText editTextCompany;
        EditText editTextAddress;
        EditText editTextCity;
        EditText editTextState;
        EditText editTextPostalCode;
        EditText editTextCountry;
        EditText editTextDescription;
        Spinner spinnerCardType;
        EditText editTextCardNumber;
        EditText editTextExpirationDate;
        EditText editTextCVV;
        Button buttonDone;
        Button buttonDelete;

        ProgressDialog progress;

        // Fields keyed by the references of the validator's and the service's events
        Dictionary<string, View> fields;

        ExpirationDatePicker expirationDatePicker;
        /// <summary>
        /// Names of CardType in declaration order; spinner positions index into this array, so a
        /// position and a name always match.
        /// </summary>
        string[] cardTypes = Enum.GetNames(typeof(CardType));

        CreditCard creditCard;
        /// <summary>
        /// Set only by the spinner's ItemSelected event; until that fires it holds CardType's
        /// default value.
        /// </summary>
        CardType cardType;
        /// <summary>
        /// For a new card both stay 0 until a date is picked, and are passed to the validator as
        /// such.
        /// </summary>
        int expiresMM;
        int expiresYYYY;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.CreditCardInfoView);

            scrollView1 = FindViewById<ScrollView>(Resource.Id.scrollView1);
            editTextFirstName = FindViewById<EditText>(Resource.Id.editTextFirstName);
            editTextLastName = FindViewById<EditText>(Resource.Id.editTextLastName);
            editTextCompany = FindViewById<EditText>(Resource.Id.editTextCompany);
            editTextAddress = FindViewById<EditText>(Resource.Id.editTextAddress);
            editTextCity = FindViewById<EditText>(Resource.Id.editTextCity);
            editTextState = FindViewById<EditText>(Resource.Id.editTextState);
            editTextPostalCode = FindViewById<EditText>(Resource.Id.editTextPostalCode);
            editTextCountry = FindViewById<EditText>(Resource.Id.editTextCountry);
            editTextDescription = FindViewById<EditText>(Resource.Id.editTextDescription);
            spinnerCardType = FindViewById<Spinner>(Resource.Id.spinnerCardType);
            editTextCardNumber = FindViewById<EditText>(Resource.Id.editTextCardNumber);
            editTextExpirationDate = FindViewById<EditText>(Resource.Id.editTextExpirationDate);
            editTextCVV = FindViewById<EditText>(Resource.Id.editTextCVV);
            buttonDone = FindViewById<Button>(Resource.Id.buttonDone);
            buttonDelete = FindViewById<Button>(Resource.Id.buttonDelete);

            // Only the two name fields are registered, so ClearFieldErrors at Done resets just
            // these views.
            fields = new Dictionary<string, View>();
            fields.Add("firstname", editTextFirstName);
            fields.Add("lastname", editTextLastName);

            spinnerCardType.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, cardTypes);
            // The spinner reports a position; the name at that position in cardTypes is parsed
            // back into the enum, so position 1 gives the second declared CardType.
            spinnerCardType.ItemSelected += (sender, args) => cardType = (CardType)Enum.Parse(typeof(CardType), cardTypes[args.Position]);

            expirationDatePicker = new ExpirationDatePicker(this);
            expirationDatePicker.Selected += ExpirationDateSelected;
            // Tapping the date field opens the picker; the chosen month and year come back through
            // ExpirationDateSelected.
            editTextExpirationDate.Click += (sender, args) => expirationDatePicker.Show();

            // No extras means a new card
            if (Intent.Extras != null)
            {
                // GetInt gives 0 when the key is absent, so extras without "CreditCardId" look up
                // id 0.
                int creditCardId = Intent.Extras.GetInt("CreditCardId");
                // Find gives null when no card has this id, and the next step then treats the
                // screen as a new card.
                creditCard = PostpaidApp.CreditCards.Find(c => c.Id == creditCardId);
            }

            if (creditCard == null)
            {
                // A new card has nothing to delete; buttonDelete_Click relies on creditCard being
                // set because this button is otherwise hidden.
                buttonDelete.Visibility = ViewStates.Gone;
            }
            else
            {
                editTextFirstName.Text = creditCard.FirstName;
                editTextLastName.Text = creditCard.LastName;
                editTextCompany.Text = creditCard.Company;
                editTextAddress.Text = creditCard.Address;
                editTextCity.Text = creditCard.City;
                editTextState.Text = creditCard.State;
                editTextPostalCode.Text = creditCard.Zip;
                editTextCountry.Text = creditCard.Country;
                editTextDescription.Text = creditCard.Description;
                // cardType is not assigned here; it takes this value only when the spinner reports
                // the selection through ItemSelected.
                spinnerCardType.SetSelection(Array.IndexOf(cardTypes, creditCard.CardType.ToString()));
                editTextCardNumber.Text = creditCard.CardNumber;
                editTextCVV.Text = creditCard.CVV;
                expiresMM = creditCard.ExpiresMM;
                expiresYYYY = creditCard.ExpiresYYYY;
                // The month is padded to two digits, so expiresMM 3 shows as 03 followed by a
                // slash and the year.
                editTextExpirationDate.Text = expiresMM.ToString("00") + "/" + expiresYYYY;
            }

            buttonDone.Click += buttonDone_Click;
            buttonDelete.Click += buttonDelete_Click;

            // PostpaidApp is static and outlives this activity, so OnDestroy removes these
            // handlers; -= matches them because each delegate has the same method and target.
            PostpaidApp.CreateCreditCardCompleted += CreditCardCompleted<CreateCreditCardResponse>;
            PostpaidApp.UpdateCreditCardCompleted += CreditCardCompleted<UpdateCreditCardResponse>;
            PostpaidApp.DeleteCreditCardCompleted += CreditCardCompleted<DeleteCreditCardResponse>;
        }

        protected override void OnDestroy()
        {
            PostpaidApp.CreateCreditCardCompleted -= CreditCardCompleted<CreateCreditCardResponse>;
            PostpaidApp.UpdateCreditCardCompleted -= CreditCardCompleted<UpdateCreditCardResponse>;
            PostpaidApp.DeleteCreditCardCompleted -= CreditCardCompleted<DeleteCreditCardResponse>;

            base.OnDestroy();
        }

        /// <summary>
        /// The picked month and year are kept as numbers for the card and shown in the same MM/YYYY
        /// form as a loaded card.
        /// </summary>
        protected void ExpirationDateSelected(object sender, ExpirationDateSelectedEventArgs args)
        {
            expiresMM = args.Month;
            expiresYYYY = args.Year;
            editTextExpirationDate.Text = expiresMM.ToString("00") + "/" + expiresYYYY;
        }

        protected void buttonDone_Click(object sender, EventArgs args)
        {
            // Errors marked by an earlier attempt are cleared before validating again.
            AlertUtil.ClearFieldErrors(fields.Values);

            // A new CreditCard is built from the form on each press; the loaded creditCard is not
            // changed.
            CreditCard card = new CreditCard();
            card.AccountId = PostpaidApp.Account.AccountId;
            card.FirstName = editTextFirstName.Text;
            card.LastName = editTextLastName.Text;
            card.Company = editTextCompany.Text;
            card.Address = editTextAddress.Text;
            card.City = editTextCity.Text;
            card.State = editTextState.Text;
            card.Zip = editTextPostalCode.Text;
            card.Country = editTextCountry.Text;
            card.Description = editTextDescription.Text;
            card.CardType = cardType;
            card.CardNumber = editTextCardNumber.Text;
            card.ExpiresMM = expiresMM;
            card.ExpiresYYYY = expiresYYYY;
            card.CVV = editTextCVV.Text;

            // events goes to the validator and, if it throws GTABusinessException, on to
            // ShowFieldError to mark the fields.
            GTAEventList events = new GTAEventList();
            try
            {
                if (creditCard == null)
                {
                    CreditCardValidator.ValidateCreate(card.AccountId, card.FirstName, card.LastName, card.Address, card.City, card.State, card.Zip, card.Country,
                                                       card.Description, card.CardType, card.CardNumber, card.ExpiresYYYY, card.ExpiresMM, card.CVV, events);
                }
                else
                {
                    // Id and ProfileId come from the loaded card so that the update and its
                    // validation refer to the stored card.
                    card.Id = creditCard.Id;
                    card.ProfileId = creditCard.ProfileId;
                    CreditCardValidator.ValidateUpdate(card.Id, card.ProfileId, card.FirstName, card.LastName, card.Company, card.Address, card.City, card.State, card.Zip,
                                                       card.Country, card.Description, card.CardType, card.CardNumber, card.ExpiresYYYY, card.ExpiresMM, card.CVV, events);
                }
            }
            catch (GTABusinessException)
            {
                AlertUtil.ShowFieldError(this, fields, events, scrollView1);
                return;
            }

            // The dialog appears only after validation passes; CreditCardCompleted cancels it when
            // the app raises the matching completion event.
            progress = ProgressDialog.Show(this, "", "Saving Credit Card...");
            if (creditCard == null)
                PostpaidApp.CreateCreditCard(card);
            else
                PostpaidApp.UpdateCreditCard(card);
        }

        protected void buttonDelete_Click(object sender, EventArgs args)
        {
            progress = ProgressDialog.Show(this, "", "Deleting Credit Card...");
            // Reached only for a loaded card, since the Delete button is hidden otherwise.
            PostpaidApp.DeleteCreditCard(creditCard);
        }

        // Create, update and delete all end here: the service's errors go under their fields, success closes the screen
        protected void CreditCardCompleted<T>(object sender, RESTAsyncCallbackArgs<T> args) where T : GTAServiceResponse
        {
            // Completion events may arrive off the UI thread, so the dialog and views are touched
            // only on it.
            RunOnUiThread(() =>
            {
                // The dialog is cancelled before the outcome is checked, so it closes on failure
                // as well as on success.
                progress.Cancel();

                if (args.Exception != null)
                {
                    AlertUtil.ShowFieldError(this, fields, args.Exception, scrollView1);
                    return;
                }

                // Closing the screen is the only sign of success; no result is set for the caller.
                Finish();
            });
        }
    }
}
