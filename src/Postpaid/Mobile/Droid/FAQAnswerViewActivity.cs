/*
 * Shows one FAQ's question and answer. The FAQ comes from a static field that the caller sets
 * before it starts this activity.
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
	public class FAQAnswerViewActivity : Activity
    {
        LinearLayout linearLayout;
        TextView question;
        TextView answer;
        /// <summary>
        /// Must hold an FAQ before OnCreate runs, because OnCreate reads it directly. The value
        /// stays set across later launches until it is overwritten.
        /// </summary>
        public static FAQ faq;
        ProgressDialog progress;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.faqanswerview);

            // The dialog is shown and then cancelled within the same OnCreate call, so it only
            // covers the setup done here.
            progress = ProgressDialog.Show(this, "", "Loading Answer...");

            linearLayout = FindViewById<LinearLayout>(Resource.Id.LinearLayout_IdFAQAnswerPanel);
            question = FindViewById<TextView>(Resource.Id.TextView_ListItemTitle_Question);
            answer = FindViewById<TextView>(Resource.Id.TextView_ListItemTitle_Answer);

            question.Text = faq.Question;
            answer.Text = faq.Answer;

            // The panel is made visible only after both texts are filled in.
            linearLayout.Visibility = ViewStates.Visible;
            
            progress.Cancel();
        }   
    }
}
