/*
 * Lists the FAQ sub products that the caller stored in a static field. On a tap, it hands the
 * chosen sub product's categories to the question screen and then starts that screen.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;
using GTA.Postpaid.Mobile.Droid;
using GTA.Core.Service;
using GTA.Postpaid.Service;

namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "FAQ")]
	public class FAQSubProductViewActivity : Activity
    {
        ListView listView;
        ProgressDialog progress;
        /// <summary>
        /// Read in OnCreate and again on every tap. It must be set before this activity starts and
        /// must not change while the list is shown, because click positions index into it.
        /// </summary>
        public static FAQSubProduct[] faqSubProducts;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The dialog is shown before the content view is set and is cancelled at the end of
            // OnCreate.
            progress = ProgressDialog.Show(this, "", "Loading FAQ Sub Products...");
            
			SetContentView (Resource.Layout.faqsubproductview);
            listView = FindViewById<ListView>(Resource.Id.ListView_IdFAQSubProduct);
			
            listView.ItemClick += FAQSubProductSelected;
            listView.Adapter = new FAQSubProductListAdapter(this,faqSubProducts);

            progress.Cancel();
        }

        void FAQSubProductSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // e.Position indexes the same array the adapter shows; for example, tapping the second
            // row passes faqSubProducts[1].Categories.
            FAQQuestionViewActivity.faqCategories = faqSubProducts[e.Position].Categories;
            Intent intent = new Intent(this, typeof(FAQQuestionViewActivity));
            StartActivity(intent);
        }    
    }
}
