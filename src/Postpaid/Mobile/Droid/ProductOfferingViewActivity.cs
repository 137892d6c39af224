/*
 * Shows the account's products grouped under their locations and opens the service list for a
 * tapped product. The response is flattened into one list in which each Location is followed by
 * its Products, and that list backs both the adapter and the click handler. A tap on a product
 * walks back to its owning location. It then passes the account, product and location to
 * ServiceListViewActivity through static properties before starting it.
 */
using System;
using System.Collections.Generic;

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
    [Activity(Label = "Products", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ProductOfferingViewActivity : Activity
    {

        private ListView listProducts;
        private Location[] locations;
        /// <summary>
        /// Mixed list in which Location entries act as headers and Product entries as rows. Indexes
        /// equal the list view's positions.
        /// </summary>
        private List<object> items = new List<object>();


        ProgressDialog progress;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ProductOfferingListView);

            progress = ProgressDialog.Show(this, "", "Loading Services...");

            listProducts = FindViewById<ListView>(Resource.Id.ProductOfferingListViewMainListView);
            listProducts.ItemClick += ProductSelected;

            ProductClient c = new ProductClient();
            c.Mode = ServiceMode.Async;
            c.GetByAccountIdCompleted += GetProductsCompleted;
            // Requires PostpaidApp.Account to be loaded before this screen opens.
            c.GetByAccountId(PostpaidApp.Account.AccountId);
        }

        protected void GetProductsCompleted(object sender, RESTAsyncCallbackArgs<GetProductsResponse> e)
        {
            RunOnUiThread(() =>
            {
                progress.Cancel();

                if (e.Exception != null)
                {
                    AlertUtil.ShowExceptionAlert(this, e.Exception);
                    return;
                }

                locations = e.Response.Locations;



                // Location A with products P1 and P2, followed by location B with P3, gives [A,
                // P1, P2, B, P3].
                foreach (Location l in locations)
                {
                    items.Add(l);
                    foreach (Product p in l.Products)
                    {
                        items.Add(p);
                    }
                }

                listProducts.Adapter = new LocationListAdapter(this, items);

            });
        }

        protected void ProductSelected(object sender, Android.Widget.AdapterView.ItemClickEventArgs args)
        {
            ServiceListViewActivity.AccountID = PostpaidApp.Account.AccountId;
            if (items[args.Position] is Product)
            {
                ServiceListViewActivity.Product = (Product)items[args.Position];

                // Scans back to the nearest preceding Location; tapping P3 at position 4 finds B
                // at position 3. Tapping a Location entry does nothing.
                for (int i = args.Position - 1; i >= 0; i--)
                {
                    if (items[i] is Location)
                    {
                        ServiceListViewActivity.Location = (Location)items[i];
                        break;
                    }
                }

                StartActivity(typeof(ServiceListViewActivity));
            }
        }
    }
}
