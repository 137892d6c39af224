/*
 * Binds an array of FAQ sub products to list rows that show only each item's name.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using GTA.Postpaid.Service.Contract;
using Android.Graphics.Drawables;

namespace GTA.Postpaid.Mobile.Droid
{
    public class FAQSubProductListAdapter : BaseAdapter<FAQSubProduct>
    {
        Activity context;
        FAQSubProduct[] items;

        public FAQSubProductListAdapter(Activity context, FAQSubProduct[] items)
        {
            this.context = context;
            this.items = items;
        }

        public override FAQSubProduct this[int position]
        {
			get { return items [position]; }
		}
		
		public override int Count
        {
			get { return items.Length; }
		}
		
		/// <summary>
		/// Uses the position as the id, so ids follow the array order.
		/// </summary>
		public override long GetItemId(int position)
        {
			return position;
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
        {
            FAQSubProduct item = items[position];
			View view = convertView;
            // A recycled row is reused as it is. All rows share one layout, so overwriting the
            // title below is enough to rebind it.
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.layout_listitem_faqsubproduct, null);
            }

            view.FindViewById<TextView>(Resource.Id.TextView_ListItemTitle).Text = item.Name;
                        
            return view;
		}
	}
}
