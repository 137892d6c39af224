/*
 * Lists store locations fetched asynchronously from GTAInformationClient. OnCreate shows a
 * progress dialog and starts the request. The completion handler switches to the UI thread, binds
 * a StoreViewActivityListAdapter to the returned array and closes the dialog. On an error it
 * passes the dialog and the error to GlobalExceptionHandler instead.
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

using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;

using GTA.Core.Mobile.Droid;

namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "Store Locations")]
    public class StoreViewActivity : Activity
    {

        private ListView listView;

        private StoreLocation[] storeLocations;
        ProgressDialog progress;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progress = ProgressDialog.Show(this, "", "Loading Store Locations...");
            SetContentView(Resource.Layout.StoreView);

            listView = FindViewById<ListView>(Resource.Id.StoreListLayoutMainListView);

            GTAInformationClient c = new GTAInformationClient();
            c.Mode = ServiceMode.Async;
            // The handler is attached before GetStoreLocations is called, so an early completion
            // is not missed.
            c.GetStoreLocationsCompleted += HandleGetStoreLocationsCompleted;
            c.GetStoreLocations();
        }

        void HandleGetStoreLocationsCompleted(object sender, RESTAsyncCallbackArgs<GetStoreLocationResponse> e)
        {
            RunOnUiThread(() =>
            {
                if (e.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler(this, progress, e);                    
                    return;
                }

                storeLocations = e.Response.StoreLocations;

                listView.Adapter = new StoreViewActivityListAdapter(this, storeLocations);

                // The dialog closes only after the adapter is set; on the error path it is left to
                // GlobalExceptionHandler.
                progress.Cancel();
            });
        }
    }
}
