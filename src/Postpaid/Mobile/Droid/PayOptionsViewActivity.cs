/*
 * Payment options screen. The user picks the minimum due or the current balance, then a stored
 * credit card. The confirm button checks those choices and starts PayConfirmViewActivity with the
 * amount, the screen-open date as ticks and the card id, then finishes itself. The "fake" radio
 * buttons show the account amounts and, when clicked, check the matching button in
 * radioGroupCurrentBillPay, which is what the confirm step reads. GlobalMethods.LoadCreditCards
 * fills the card list and rebuilds it on the UI thread whenever PostpaidApp raises
 * CreditCardChanged; that subscription is dropped in OnDestroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime ;
using Android.Views ;
using Android.Widget ;
using Android.OS ;
using System.Json;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
	/// <summary>
	/// With rotation and screen-size changes declared here, Android does not recreate the activity,
	/// so selections, fields and event subscriptions survive a turn of the device.
	/// </summary>
	[Activity (Label = "Pay Options",ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
	public class PayOptionsViewActivity : Activity
	{
		RadioGroup radioGroupCurrentBillPay ;
		RadioButton radioBtnMinAmt ;
		RadioButton radioBtnCurBal;
		RadioGroup radioGroupFakeCurrentBillPay;
		RadioButton radioBtnFakeMinAmt;
		RadioButton radioBtnFakeCurBal;
		TextView textPaymentDate;
		LinearLayout linearLayout1;
		Button buttonPayConfirm ;
		RadioGroup radioGroupCreditCards ;
		CreditCard selectedCreditCard ;
		DateTime paymentDate ;
		ProgressDialog progress ;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.PayOptionsView);
			progress = ProgressDialog.Show(this, "", "Loading Pay Options View...") ; // displays a progress spinner to the user.

			linearLayout1 = FindViewById<LinearLayout>(Resource.Id.linearLayout1);

			radioGroupCurrentBillPay = FindViewById<RadioGroup> (Resource.Id.radioGroupCurrentBillPay);
			radioBtnMinAmt = FindViewById<RadioButton> (Resource.Id.radioBtnMinAmt);
			radioBtnCurBal = FindViewById<RadioButton> (Resource.Id.radioBtnCurBal);

			radioGroupFakeCurrentBillPay = FindViewById<RadioGroup> (Resource.Id.radioGroupFakeCurrentBillPay);
			radioBtnFakeMinAmt = FindViewById<RadioButton> (Resource.Id.radioBtnFakeMinAmt);
			radioBtnFakeCurBal = FindViewById<RadioButton> (Resource.Id.radioBtnFakeCurBal);

			textPaymentDate = FindViewById<TextView> (Resource.Id.textPaymentDate);

			buttonPayConfirm = FindViewById<Button>(Resource.Id.buttonPayConfirm);

			radioGroupCreditCards = FindViewById<RadioGroup> (Resource.Id.radioGroupCreditCards);
			radioGroupCreditCards.CheckedChange += new EventHandler<RadioGroup.CheckedChangeEventArgs>(CreditCardSelected);
			PostpaidApp.CreditCardChanged += new CreditCardChangedEventHandler(CreditCardChanged);

			// A null amount is shown as zero, formatted as currency for the current culture.
			radioBtnFakeMinAmt.Text = string.Format("{0:C}", PostpaidApp.Account.MinAmountDue != null ? PostpaidApp.Account.MinAmountDue : 0.00);
			radioBtnFakeCurBal.Text =	string.Format("{0:C}", PostpaidApp.Account.Balance != null ? PostpaidApp.Account.Balance : 0.00);

			// The date is captured once when the screen opens, so the confirmation carries that
			// moment even if confirm is pressed much later.
			paymentDate = DateTime.Now ;

			textPaymentDate.Text = paymentDate.ToString("MM/dd/yyyy") ;

			GlobalMethods.LoadCreditCards(this, radioGroupCreditCards, null);
			radioBtnFakeMinAmt.Click += new EventHandler(radioBtnFakeMinAmt_Click);
			radioBtnFakeCurBal.Click += new EventHandler(radioBtnFakeCurBal_Click);
			buttonPayConfirm.Click += new EventHandler(buttonPayConfirm_Click);

			progress.Cancel();
		}

		protected override void OnDestroy ()
		{
			PostpaidApp.CreditCardChanged -= new CreditCardChangedEventHandler(CreditCardChanged);
			base.OnDestroy ();
		}

		/// <summary>
		/// Mirrors the click onto the real current-balance button, whose Checked state
		/// buttonPayConfirm_Click reads.
		/// </summary>
		protected void radioBtnFakeCurBal_Click(object sender, EventArgs args){
			radioBtnCurBal.Focusable = true;
			radioBtnCurBal.Selected = true;
			radioBtnCurBal.Checked = true;
		}

		/// <summary>
		/// Mirrors the click onto the real minimum-amount button, for the same reason.
		/// </summary>
		protected void radioBtnFakeMinAmt_Click(object sender, EventArgs args){
			radioBtnMinAmt.Focusable = true;
			radioBtnMinAmt.Selected = true;
			radioBtnMinAmt.Checked = true;
		}

		protected void buttonPayConfirm_Click(object sender, EventArgs args){
			double? amount ;

			// Any state other than minimum checked, including no choice at all, takes the balance
			// here; the no-choice case is rejected further down.
			if(radioBtnMinAmt.Checked == true)
				amount = PostpaidApp.Account.MinAmountDue ;
			else  
				amount = PostpaidApp.Account.Balance ;

			AlertDialog.Builder alert = new AlertDialog.Builder (this);
			alert.SetPositiveButton ("OK", delegate {});

			// A null amount with a button checked means the account has no value for that choice.
			// For example, MinAmountDue null with minimum checked shows the $0.00 message.
			if(amount == null) {
				if (radioBtnMinAmt.Checked == true || radioBtnCurBal.Checked == true) {
					alert.SetMessage("Cannot make a payment of $0.00").Show();
					return ;
				}
			}

			// This runs even when the amount is non-null, because the balance was picked by
			// default above.
			if(radioBtnMinAmt.Checked == false && radioBtnCurBal.Checked == false) {
				alert.SetMessage("No Payment Amount selected! Please select an appropriate Payment Amount").Show();
				return ;
			}

			if(selectedCreditCard == null) {
				alert.SetMessage("No Credit Card selected! Please select a Credit Card").Show();
				return ;
			}

			Intent intent = new Intent(this, typeof(PayConfirmViewActivity));
			// Amount is non-null here: a null amount with either button checked returned above,
			// and the case with no button checked returned at the previous test.
			intent.PutExtra("PaymentAmount", (double) amount);
			intent.PutExtra("PaymentDate", paymentDate.Ticks);
			intent.PutExtra("CreditCardId", selectedCreditCard.Id);
			this.StartActivity(intent);

			// cleanup the layout that just got created here. kill reference / memory leak elim
			Finish();

		}

		protected void CreditCardSelected(object sender, RadioGroup.CheckedChangeEventArgs args){
			// A checked id that matches no card Id, where FindIndex returns -1, is taken as the
			// add-card entry and opens CreditCardInfoViewActivity. Otherwise the matching card
			// becomes the selection used by confirm.
			int index = PostpaidApp.CreditCards.FindIndex(c => c.Id == args.CheckedId);

			if(index == -1){ // go to create new credit card
				StartActivity (typeof(CreditCardInfoViewActivity));
			}
			else {
				this.selectedCreditCard = PostpaidApp.CreditCards[index];
			}
		}

		/// <summary>
		/// Rebuilds the card radio group on the UI thread, passing the changed card to
		/// LoadCreditCards.
		/// </summary>
		protected void CreditCardChanged(object sender, CreditCardChangedArgs e){
			RunOnUiThread (delegate ()
		    {
				GlobalMethods.LoadCreditCards(this, radioGroupCreditCards, e.CreditCard);
			});
		}

	}
}
