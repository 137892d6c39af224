/*
 * Lists the app's credit cards and opens a detail screen for the one tapped. OnCreate binds the
 * list to a CreditCardsViewAdapter and subscribes to the static PostpaidApp.CreditCardChanged
 * event, so a later card change redraws the visible rows. OnDestroy removes that subscription.
 * Selecting a row uses the row's position to look up the card in PostpaidApp.CreditCards and
 * passes its Id to CreditCardInfoViewActivity.
 */
using System;
using System.Linq;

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
    [Activity(Label = "Credit Cards", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class CreditCardsViewActivity : Activity
    {
        private ListView listCreditCards;
        private LinearLayout linearLayout1;

        ProgressDialog progress;

        protected override void OnCreate(Bundle bundle)
        {
            // The dialog is shown and cancelled inside this same method, because the adapter is
            // assigned synchronously with no request to wait for.
            progress = ProgressDialog.Show(this, "", "Loading Credit Cards...");
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.CreditCardsView);

            listCreditCards = FindViewById<ListView>(Resource.Id.CreditCardsListViewMainListView);
            listCreditCards.ItemClick += CreditCardSelected;

            linearLayout1 = FindViewById<LinearLayout>(Resource.Id.linearLayout1);

            linearLayout1.Visibility = ViewStates.Invisible;



            // The event is static, so this subscription must be removed in OnDestroy; otherwise
            // the event would keep calling into a destroyed activity.
            PostpaidApp.CreditCardChanged += CreditCardChanged;


            listCreditCards.Adapter = new CreditCardsViewAdapter(this);

            linearLayout1.Visibility = ViewStates.Visible;

            progress.Cancel();
        }

        protected override void OnDestroy()
        {
            PostpaidApp.CreditCardChanged -= CreditCardChanged;
            base.OnDestroy();
        }

        protected void CreditCardSelected(object sender, Android.Widget.AdapterView.ItemClickEventArgs args)
        {
            Intent creditCardViewIntent = new Intent(this, typeof(CreditCardInfoViewActivity));
            
            // A position past the end of PostpaidApp.CreditCards still starts the info activity,
            // only without a CreditCardId extra.
            if(args.Position < PostpaidApp.CreditCards.Count) 
            {                    
                creditCardViewIntent.PutExtra("CreditCardId", PostpaidApp.CreditCards[args.Position].Id);  
            }

            this.StartActivity(creditCardViewIntent);
        }

        protected void CreditCardChanged(object sender, CreditCardChangedArgs e)
        {
            // InvalidateViews touches views, so it is posted to the UI thread. The existing
            // adapter is kept and only the rows are redrawn.
            RunOnUiThread(() =>
            {
                listCreditCards.InvalidateViews();
            });
        }
    }
}
