/*
 * Home menu shown after login. It hides the menu layout behind a progress dialog, asks PostpaidApp
 * to load the account, and shows the layout once LoadAccountCompleted reports success. Each menu
 * text view carries an integer tag, and one shared click handler maps that tag to the target
 * activity. The handler forwards the AccountID that arrived with the launching intent. The
 * completion handler unsubscribes itself on its first call, so a load reaches this activity at
 * most once.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GTA.Core.Mobile.Droid;

using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;


namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "GTA Home", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class HomeViewActivity : Activity
    {
        private TextView textViewBillPay;
        private TextView textViewServices;
        private TextView textViewFindStore;
        private TextView textViewFAQ;
        private TextView textViewContactGTA;
        private ImageView BillPayIcon;
        private ImageView ServicesIcon;
        private ImageView FindStoreIcon;
        private ImageView FAQIcon;
        private ImageView ContactGTAIcon;
        private LinearLayout HomeLinearLayout;

        private GetAccountResponse AccResp;
        ProgressDialog progress;
        int AccountID;

        Intent serviceIntent;

        protected override void OnCreate(Bundle bundle)
        {
            progress = ProgressDialog.Show(this, "", "Loading GTA Home...");

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.HomeView);

            // Extras is read without a null check, so the activity must be started with an
            // AccountID extra, as LoginActivity does.
            AccountID = Intent.Extras.GetInt("AccountID");


            HomeLinearLayout = FindViewById<LinearLayout>(Resource.Id.HomeMainLinearLayout);
            textViewBillPay = FindViewById<TextView>(Resource.Id.HomeViewTextViewBillPay);
            textViewServices = FindViewById<TextView>(Resource.Id.HomeTextViewServices);
            textViewFindStore = FindViewById<TextView>(Resource.Id.HomeViewTextViewFindStore);
            textViewFAQ = FindViewById<TextView>(Resource.Id.HomeViewTextViewFAQ);
            textViewContactGTA = FindViewById<TextView>(Resource.Id.HomeViewTextViewContactGTA);

            BillPayIcon = FindViewById<ImageView>(Resource.Id.HomeImageViewBillPay);
            ServicesIcon = FindViewById<ImageView>(Resource.Id.HomeImageViewServices);
            FindStoreIcon = FindViewById<ImageView>(Resource.Id.HomeImageViewFindStore);
            FAQIcon = FindViewById<ImageView>(Resource.Id.HomeImageViewFAQ);
            ContactGTAIcon = FindViewById<ImageView>(Resource.Id.HomeImageViewContactGTA);

            // Stays hidden until the account load succeeds; on an error it remains invisible.
            HomeLinearLayout.Visibility = ViewStates.Invisible;

            // Each tag must match a case in textView_Click; for example, tag 4 on the Find Store
            // text opens StoreViewActivity.
            textViewBillPay.Tag = 1;
            textViewServices.Tag = 3;
            textViewFindStore.Tag = 4;
            textViewFAQ.Tag = 5;
            textViewContactGTA.Tag = 6;

            // Subscribing before LoadAccount is called means a completion raised right away is not
            // missed.
            PostpaidApp.LoadAccountCompleted += GetAccountCodeResponseCompleted;
            PostpaidApp.LoadAccount();


            textViewBillPay.Click += textView_Click;
            textViewServices.Click += textView_Click;
            textViewFindStore.Click += textView_Click;
            textViewFAQ.Click += textView_Click;
            textViewContactGTA.Click += textView_Click;

        }

        protected void textView_Click(object sender, EventArgs args)
        {
            // The tag assigned in OnCreate picks the destination activity for whichever text view
            // was clicked.
            int id = (int)((TextView)sender).Tag;
            switch (id)
            {
                case 1:
                    serviceIntent = new Intent(this, typeof(BillPayViewActivity));
                    break;
                case 3:
                    serviceIntent = new Intent(this, typeof(ProductOfferingViewActivity));
                    break;
                case 4:
                    serviceIntent = new Intent(this, typeof(StoreViewActivity));
                    break;
                case 5:
                    serviceIntent = new Intent(this, typeof(FAQProductViewActivity));
                    break;
                case 6:
                    serviceIntent = new Intent(this, typeof(ContactGTAViewActivity));
                    break;
            }
            // Every destination gets the same AccountID received from the launching intent.
            serviceIntent.PutExtra("AccountID", AccountID);
            this.StartActivity(serviceIntent);
        }

        protected void GetAccountCodeResponseCompleted(object sender, RESTAsyncCallbackArgs<GetAccountResponse> args)
        {
            // Runs on the UI thread because it changes view visibility and the progress dialog.
            RunOnUiThread(() =>
            {
                // Removed before the error check, so an error does not leave the handler
                // subscribed for later loads.
                PostpaidApp.LoadAccountCompleted -= GetAccountCodeResponseCompleted;

                if (args.Exception != null)
                {
                    // On an error the method returns before the layout is shown. The progress
                    // dialog is handed to GlobalExceptionHandler instead of being cancelled here.
                    GlobalMethods.GlobalExceptionHandler(this, progress, args);
                    return;
                }

                AccResp = args.Response;
                HomeLinearLayout.Visibility = ViewStates.Visible;
                progress.Cancel();
            });

        }
    }
}
