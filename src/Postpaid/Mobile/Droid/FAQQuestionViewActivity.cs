/*
 * Lists each FAQ category of a sub product, followed by its questions, and opens the answer screen
 * when a question is tapped. The categories arrive through a static field that the sub-product
 * screen sets before starting this one. The chosen question is passed on the same way, through
 * FAQAnswerViewActivity.faq.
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
using System.Collections.Generic;

namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "FAQ")]
	public class FAQQuestionViewActivity : Activity
    {
        ListView listView;
        List<object> items = new List<object>();
        /// <summary>
        /// Must be non-null before OnCreate runs, and each category's FAQs array must be non-null
        /// for the loop below.
        /// </summary>
        public static FAQCategory[] faqCategories;
        ProgressDialog progress;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

			SetContentView (Resource.Layout.faqquestionview);

            progress = ProgressDialog.Show(this, "", "Loading Questions...");
            
            listView = FindViewById<ListView>(Resource.Id.ListView_IdFAQquestion);
			
            listView.ItemClick += FAQQuestionSelected;

            // Flattens the categories into one list in which each category is followed by its
            // questions. For example, categories A with 2 questions and B with 1 give A, q1, q2,
            // B, q3.
            foreach (FAQCategory category in faqCategories)
            {
                items.Add(category);
                foreach (FAQ question in category.FAQs)
                {
                    items.Add(question);
                }
            }

            listView.Adapter = new FAQQuestionListAdapter(this, items);

            progress.Cancel();
        }

        void FAQQuestionSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Tapping a category header does nothing. The click position indexes the same list the
            // adapter shows.
            if (items[e.Position] is FAQ)
            {
                FAQ question = (FAQ)items[e.Position];
                // Must be set before StartActivity, because the new activity reads it in its
                // OnCreate.
                FAQAnswerViewActivity.faq = question;
                Intent intent = new Intent(this, typeof(FAQAnswerViewActivity));
                StartActivity(intent);
            }
        }    
    }
}
