/*
 * Payment confirmation screen. It reads the amount, the date ticks and the card id from the
 * launching intent, shows them, and on the pay button asks PostpaidApp to create the payment. The
 * result comes back through the app-wide CreatePaymentCompleted event, which is subscribed in
 * OnCreate and removed in OnDestroy. The result is handled on the UI thread: an error goes to the
 * global exception handler, and success shows a dialog with the confirmation number whose OK
 * button closes the screen.
 */
using System;
using System.Json;
using Android.App;
using Android.Content;
using Android.Runtime ;
using Android.Views ;
using Android.Widget ;
using Android.OS ;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;
using GTA.Core.Service.Client;

namespace GTA.Postpaid.Mobile.Droid
{
	[Activity (Label = "Pay Confirm")]			
	public class PayConfirmViewActivity:Activity
	{
		TextView textPayAmt ;
		TextView textPayDate ;
		TextView textCreditCard ;
		Button btnPay ;
		ProgressDialog progress ; 
		double paymentAmount ;
		DateTime paymentDate ;
		int creditCardId ;

		protected override void OnCreate (Bundle bundle)
		{
			progress = ProgressDialog.Show(this, "", "Loading Pay Confirm View...") ; // displays a progress spinner to the user.
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.PayConfirmView);

			paymentAmount = Intent.Extras.GetDouble("PaymentAmount") ;
			// The date arrives as DateTime ticks, because PayOptionsViewActivity puts
			// paymentDate.Ticks, so this rebuilds the same date and time.
			paymentDate = new DateTime(Intent.Extras.GetLong("PaymentDate")) ;
			creditCardId = Intent.Extras.GetInt("CreditCardId") ;

			textPayAmt = FindViewById<TextView> (Resource.Id.textPayAmt);
			textPayDate = FindViewById<TextView> (Resource.Id.textPayDate);
			textCreditCard = FindViewById<TextView>(Resource.Id.textCreditCard);
			btnPay = FindViewById<Button>(Resource.Id.btnPay);

			textPayAmt.Text = string.Format("{0:C}", paymentAmount);
			textPayDate.Text = paymentDate.ToString("MM/dd/yyyy");
			// The id must match a card in PostpaidApp.CreditCards; otherwise Find yields null and
			// reading Caption throws.
			textCreditCard.Text = PostpaidApp.CreditCards.Find(c => c.Id == creditCardId).Caption;

			btnPay.Click += new EventHandler(btnPay_Click);
			PostpaidApp.CreatePaymentCompleted += new RESTAsyncCallbackEventHandler<CreatePaymentResponse>(CreatePaymentCompleted);
			progress.Cancel() ;
		}

		protected override void OnDestroy ()
		{
			// A new delegate for the same method and instance compares equal, so this removes the
			// handler added in OnCreate and the shared event stops reaching this finished
			// activity.
			PostpaidApp.CreatePaymentCompleted -= new RESTAsyncCallbackEventHandler<CreatePaymentResponse>(CreatePaymentCompleted);
			base.OnDestroy ();
		}

		protected void btnPay_Click(object sender, EventArgs args)
		{
			// Disabling the button keeps further taps from sending another payment while this
			// request is outstanding.
			btnPay.Enabled = false ;
			// This replaces the loading dialog reference; the completion handler cancels this one.
			progress = ProgressDialog.Show(this, "", "Processing payment request...") ; // displays a progress spinner to the user.
			PostpaidApp.CreatePayment(paymentAmount, creditCardId);
		}

		protected void CreatePaymentCompleted(object sender, RESTAsyncCallbackArgs<CreatePaymentResponse> args){
			// Views and dialogs must be touched on the UI thread, so all result handling is posted
			// there.
			RunOnUiThread (delegate ()
	                       {
				progress.Cancel();

				if (args.Exception != null)
				{
					GlobalMethods.GlobalExceptionHandler<CreatePaymentResponse>(this, progress, args) ;
				}
				else {
					AlertDialog.Builder alert = new AlertDialog.Builder(this);
					alert.SetMessage ("Confirmation Number: " + args.Response.PaymentID);
					alert.SetPositiveButton ("OK", AlertOK);
					alert.Show ();
				}
			});
		}

		/// <summary>
		/// Closes the confirmation screen once the user dismisses the confirmation number.
		/// </summary>
		protected void AlertOK(Object sender, EventArgs e) {
			this.Finish ();
		}
	}
}
