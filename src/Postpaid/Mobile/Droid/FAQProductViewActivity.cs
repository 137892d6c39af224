using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GTA.Core.Service.Contract;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Contract;
using GTA.Postpaid.Service.Client;
using GTA.Core.Mobile.Droid;

namespace GTA.Postpaid.Mobile.Droid
{
	/// <summary>
	/// Shows the top level of the FAQ list.
	/// </summary>
	[Activity(Label = "FAQ")]			
	public class FAQProductViewActivity : Activity
	{
		/************************************** UI *************************************/	
		ListView listView;
		
		/********************************* PROPERTIES **********************************/		
		FAQProduct[] faqProducts;
		
		/************************************* FLAGS ***********************************/
		ProgressDialog progress;
		
		/************************************ METHODS **********************************/
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Progress indicator
			progress = ProgressDialog.Show (this, "", "Loading FAQ...");

			// Set our view from the "FAQ" layout resource
			SetContentView (Resource.Layout.FAQList);

			// We need to hook up UI controls to our implementation
			listView = FindViewById<ListView> (Resource.Id.listFAQsActivity);
			listView.ItemClick += FAQProductSelected;

			// Do web service calls, results will be delivered in HandleGetFAQsCompleted()
			var client = new GTAInformationClient ();
			client.Mode = ServiceMode.Async;
			client.GetFAQsCompleted += new RESTAsyncCallbackEventHandler<GetFAQsResponse> (HandleGetFAQsCompleted);
			client.GetFAQs ();
		}

		// Event: FAQ Product was selected
		protected void FAQProductSelected (object sender, AdapterView.ItemClickEventArgs e) 
		{
			// If there are only 1 SubProduct, we need to jump straight to the Categories
			if (faqProducts [e.Position].SubProducts [0].Name == "None") {
				// Load cateogories into static member of next activity
				FAQQuestionViewActivity.faqCategories = faqProducts [e.Position].SubProducts [0].Categories;

				// Transition to the next activity
				var intent = new Intent (this, typeof(FAQQuestionViewActivity));
				StartActivity (intent);
			} 
			else { 
				// Load subproducts into static member of next activity
				FAQSubProductViewActivity.faqSubProducts = faqProducts [e.Position].SubProducts;

				// Transition to the next activity
				var intent = new Intent (this, typeof(FAQSubProductViewActivity));
				StartActivity (intent);
			}

		}
		
		// Event: FAQ data returned from remote server
		private void HandleGetFAQsCompleted (object sender, RESTAsyncCallbackArgs<GetFAQsResponse> e)
		{
			// The callback arrives off the UI thread, so the spinner and the list can only be
			// updated inside RunOnUiThread.
			RunOnUiThread (() => 
			{
				// Spinner hides as soon as data comes back, whether or not it was successful
				progress.Cancel ();

				if (e.Exception != null)
				{
					// The global handler gets the spinner as well, even though it has already been
					// cancelled just above.
					GlobalMethods.GlobalExceptionHandler(this, progress, e);
					return;
				}

				// faqProducts is filled in here, before any item click can reach
				// FAQProductSelected, because the list has no rows until the adapter is set.
				faqProducts = e.Response.FAQProducts;
					
				// Populate the ListView control
				var adapter = new FAQProductListAdapter (this, faqProducts);
				listView.Adapter = adapter;
			});
		}
	}
}
