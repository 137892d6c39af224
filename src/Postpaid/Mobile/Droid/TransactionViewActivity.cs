/*
 * Bills and payments list for the current account. TransactionViewActivity requests transactions
 * from TransactionClient, keeps the returned array and binds it to
 * TransactionViewActivityListAdapter. The adapter draws each transaction as its date, its type
 * plus id, and its amount over its balance, with an icon only for bills. Tapping a row indexes the
 * same array. Only Bill transactions lead anywhere: they open BilledInvoiceViewActivity with the
 * account, bill id, bill cycle and a year-month key.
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
    public class TransactionViewActivityListAdapter : BaseAdapter<Transaction>
    {
        private Activity context;
        Transaction[] items;

        public TransactionViewActivityListAdapter(Activity context, Transaction[] items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override Transaction this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Length; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Reuses convertView when the list supplies one. Every field and the icon visibility are
        /// set on each call, so a recycled row never shows the previous transaction.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Transaction t = items[position];
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.BillPayViewRow, null);                
            }

            view.FindViewById<TextView>(Resource.Id.BillPayViewRowTextViewBillDate).Text = t.TransactionDate.ToString("MM/dd/yy");

            view.FindViewById<TextView>(Resource.Id.BillPayViewRowTextViewTransactionDescription).Text = t.TransactionType.ToString() + " " + t.TransactionID.ToString();

            // Null-conditional calls turn a missing Amount or Balance into an empty line. A null
            // Amount with a Balance of 20 prints an empty first line and "$20.00" below it under
            // en-US.
            view.FindViewById<TextView>(Resource.Id.BillPayViewRowTextViewAmountBalance).Text = t.Amount?.ToString("C") + "\n" + t.Balance?.ToString("C");

            // Visibility is set in both branches because a recycled row may still carry the
            // previous row's icon state.
            if (t.TransactionType == TransactionType.Bill)
            {
                view.FindViewById<ImageView>(Resource.Id.BillPayViewRowImageViewBillPayIcon).Visibility = ViewStates.Visible;
            }
            else
            {
                view.FindViewById<ImageView>(Resource.Id.BillPayViewRowImageViewBillPayIcon).Visibility = ViewStates.Gone;
            }

            return view;
        }
    }

    [Activity(Label = "Bills & Payments", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TransactionViewActivity : Activity
    {
        private ListView listActivity;

        ProgressDialog progress;

        GetTransactionResponse resp;

        Transaction[] transactions;

        protected override void OnCreate(Bundle bundle)
        {
            progress = ProgressDialog.Show(this, "", "Loading View...");
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.BillPayView);

            listActivity = FindViewById<ListView>(Resource.Id.BillPayViewRowMainListView);

            TransactionClient c = new TransactionClient();
            c.Mode = ServiceMode.Async;

            // Subscribed before GetByAccountId so an early completion is not missed.
            c.GetByAccountIdCompleted += client_GetByAccountIdCompleted;

            c.GetByAccountId(PostpaidApp.Account.AccountId);



            listActivity.ItemClick += listActivity_ItemClick;
        }

        protected void client_GetByAccountIdCompleted(object sender, RESTAsyncCallbackArgs<GetTransactionResponse> args)
        {
            RunOnUiThread(() =>
            {
                if (args.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler(this, progress, args);
                    return;
                }

                resp = args.Response;
                transactions = resp.Transactions;

                // The adapter and the click handler share this array, so list positions line up
                // with transactions.
                listActivity.Adapter = new TransactionViewActivityListAdapter(this, transactions);

                progress.Cancel();
            });
        }

        protected void listActivity_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs args)
        {
            // The position indexes the array from the completion handler, which is set only once
            // the response has arrived.
            Transaction t = transactions[args.Position];

            if (t.TransactionType == TransactionType.Bill)
            {
                Intent serviceIntent = new Intent(this, typeof(BilledInvoiceViewActivity));

                serviceIntent.PutExtra("AccountID", PostpaidApp.Account.AccountId);
                serviceIntent.PutExtra("BillId", t.TransactionID); 
                serviceIntent.PutExtra("BillCycle", t.BillCycle.ToString());
                // Builds a year followed by a two-digit month, so month 7 is appended as "07"
                // after the year.
                serviceIntent.PutExtra("BillDate", t.TransactionDate.Year.ToString()+t.TransactionDate.Month.ToString("00") );
                this.StartActivity(serviceIntent);
            }
        }
    }
}
