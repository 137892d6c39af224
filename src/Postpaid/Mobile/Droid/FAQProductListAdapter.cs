/*
 * Binds an array of FAQ products to list rows. Each row shows the product's name and an icon
 * chosen by its id, and a recycled view from the list is reused when one is supplied.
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
    public class FAQProductListAdapter : BaseAdapter<FAQProduct>
    {
        Activity context;
        /// <summary>
        /// Kept by reference. Count and the indexer read this array directly, so it must be
        /// non-null before the list asks for rows.
        /// </summary>
        FAQProduct[] items;

        public FAQProductListAdapter(Activity context, FAQProduct[] items)
        {
            this.context = context;
            this.items = items;
        }

        public override FAQProduct this[int position]
        {
			get { return items [position]; }
		}
		
		public override int Count
        {
			get { return items.Length; }
		}
		
		/// <summary>
		/// The row position doubles as the item id, so an id only matches an item while the array
		/// order stays the same.
		/// </summary>
		public override long GetItemId(int position)
        {
			return position;
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
        {
            FAQProduct item = items[position];
			View view = convertView;
            // Inflates a new row only when the list has no view to recycle. Otherwise the old row
            // is rebound in place.
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.layout_listitem_faqproduct, null);
            }

            // The name is always overwritten, so a recycled row never keeps an old title. The
            // image below is set only for ids 1 to 4; for example, Id 3 gets the tv drawable.
            view.FindViewById<TextView>(Resource.Id.TextView_ListItemTitle).Text = item.Name;

            // The ids line up with the values of ProductType. Any other id leaves the image
            // that a recycled row already had.
            if (item.Id == (int)ProductType.Internet)
                view.FindViewById<ImageView>(Resource.Id.ImageView_ListItemImage).SetImageResource(Resource.Drawable.internet);
            else if (item.Id == (int)ProductType.LandLine)
                view.FindViewById<ImageView>(Resource.Id.ImageView_ListItemImage).SetImageResource(Resource.Drawable.landline);
            else if (item.Id == (int)ProductType.Video)
                view.FindViewById<ImageView>(Resource.Id.ImageView_ListItemImage).SetImageResource(Resource.Drawable.tv);
            else if (item.Id == (int)ProductType.Wireless)
                view.FindViewById<ImageView>(Resource.Id.ImageView_ListItemImage).SetImageResource(Resource.Drawable.wireless);

            return view;
		}
	}
}
