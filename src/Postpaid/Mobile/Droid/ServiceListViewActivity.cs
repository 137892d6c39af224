using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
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
    /// <summary>
    /// Orientation and screen size changes are handled in place, so OnCreate does not rerun and the
    /// service request is not sent again on rotation.
    /// </summary>
    [Activity(Label = "Services", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ServiceListViewActivity : Activity
    {
		/*********************************** INJECTED ***********************************/	
		public static Location Location { get; set; }
		/// <summary>
		/// These static values must be set by the calling activity before this one starts, because
		/// OnCreate reads them right away.
		/// </summary>
		public static Product Product { get; set; }

		#pragma warning disable 0108
		public static int AccountID { get; set; }
		#pragma warning restore 0108

		/************************************** UI *************************************/		
		private TextView textLocation;
		private TextView textProductDescription;
		private ImageView productImageView;
		private ListView listServices;
        
		/********************************* PROPERTIES **********************************/		
		private ProductService[] services;
		
		/************************************* FLAGS ***********************************/		
		private ProgressDialog progress;

		/************************************ METHODS **********************************/		
        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);

            this.SetContentView (Resource.Layout.ServiceList);
            
			// Show a progress spinner until data is loaded
			progress = ProgressDialog.Show(this, "", "Loading Services...");

			// UI Controls
			textLocation = FindViewById<TextView> (Resource.Id.textLocation);
			textProductDescription = FindViewById<TextView> (Resource.Id.textProductDescription);
			productImageView = FindViewById<ImageView> (Resource.Id.imageProductType);
			listServices = FindViewById<ListView> (Resource.Id.listServices);
			// The handler is attached before any data exists; ServiceSelected depends on services
			// having been filled in by GetServicesCompleted.
			listServices.ItemClick += ServiceSelected;

            // Populate the controls
			textLocation.Text = ServiceListViewActivity.Location.Address;
			textProductDescription.Text = ServiceListViewActivity.Product.Name;

			// Show the correct image for the product type
			if (ServiceListViewActivity.Product.ProductType == ProductType.LandLine)
				productImageView.SetImageResource (Resource.Drawable.icon_landline_phone_selector);

			else if (ServiceListViewActivity.Product.ProductType == ProductType.Video)
				productImageView.SetImageResource (Resource.Drawable.icon_video_selector);

			else if (ServiceListViewActivity.Product.ProductType == ProductType.Wireless)
				productImageView.SetImageResource (Resource.Drawable.icon_wireless_selector);

			else if (ServiceListViewActivity.Product.ProductType == ProductType.Internet)
				productImageView.SetImageResource (Resource.Drawable.icon_internet_selector);

			// Get services, results will be returned in GetServicesCompleted
			var client = new ProductClient ();
			// Async mode means the result comes back on a background thread, which is why the
			// completion handler hops to the UI thread.
			client.Mode = ServiceMode.Async;
			client.GetServicesByProductIdCompleted += new RESTAsyncCallbackEventHandler<GetProductServicesResponse>(GetServicesCompleted);
			client.GetServicesByProductId (ServiceListViewActivity.Location.Id, ServiceListViewActivity.Product.Id, ServiceListViewActivity.AccountID);
        }

        // Product services are returned here
        protected void GetServicesCompleted (object sender, RESTAsyncCallbackArgs<GetProductServicesResponse> e)
		{
			// Views may only be touched on the UI thread, and the callback does not arrive on it.
			RunOnUiThread (() => 
			{
				// Spinner hides as soon as data comes back, whether or not it was successful
				progress.Cancel ();

				// Service call failed, show an alert
				if (e.Exception != null) 
				{
					AlertUtil.ShowExceptionAlert (this, e.Exception);
					// Returning here leaves the list empty; reading e.Response after a failure is
					// not valid.
					return;
				}
				
				// Load the services into our private member for later use
				services = e.Response.Services;

				var adapter = new ServiceListAdapter(this, services);
				listServices.Adapter = adapter;
			});
		}

        // Event: Service has been selected from the list view
        protected void ServiceSelected (Object sender, AdapterView.ItemClickEventArgs args) 
		{
			// Hands the chosen service to the detail screen through a static property, which has
			// to be set before StartActivity.
			ServiceDetailActivity.Service = services[args.Position];
			StartActivity(typeof(ServiceDetailActivity));
        }
    }
}
