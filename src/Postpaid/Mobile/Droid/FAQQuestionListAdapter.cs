/*
 * Renders a mixed list of FAQ category headers and FAQ questions. A row layout is chosen for each
 * item by its runtime type.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using GTA.Postpaid.Service.Contract;
using Android.Graphics.Drawables;
using System.Collections.Generic;

namespace GTA.Postpaid.Mobile.Droid
{
    public class FAQQuestionListAdapter : BaseAdapter<object>
    {
        Activity context;
        /// <summary>
        /// The constructor replaces this initial list with the caller's list, so the adapter and
        /// its caller share one list.
        /// </summary>
        List<object> items = new List<object>();

        public FAQQuestionListAdapter(Activity context, List<object> items)
        {
            this.context = context;
            this.items = items;
        }

        public override object this[int position]
        {
			get { return items [position]; }
		}
		
		public override int Count
        {
			get { return items.Count; }
		}
		
		public override long GetItemId(int position)
        {
			return position;
		}
		
		/// <summary>
		/// convertView is not used. Each call inflates a new row from the layout that matches the
		/// item's type.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
        {
			View view;

            // Any item that is not an FAQCategory is cast to FAQ, so the list must hold only these
            // two types. Anything else throws InvalidCastException.
            if (items[position] is FAQCategory)
            {
                FAQCategory category = (FAQCategory)items[position];
                view = context.LayoutInflater.Inflate(Resource.Layout.layout_listitem_category, null);

                view.FindViewById<TextView>(Resource.Id.TextView_ListItemTitle_Category).Text = category.Name;
            }
            else
            {
                FAQ question = (FAQ)items[position];
                view = context.LayoutInflater.Inflate(Resource.Layout.layout_listitem_question, null);

                view.FindViewById<TextView>(Resource.Id.TextView_ListItemTitle_Question).Text = question.Question;
            }

            return view;
		}
	}
}
