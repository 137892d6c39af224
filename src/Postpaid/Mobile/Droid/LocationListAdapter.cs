/*
 * Backs a list that mixes Location and Product objects. Count and the indexer read the shared list
 * directly, and GetView picks a cell layout by each item's runtime type. A Location cell shows its
 * caption; any other item is cast to Product and shows its name and an icon chosen by
 * GetProductImage. Item ids are simply positions.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using GTA.Postpaid.Service.Contract;
using System.Collections.Generic;

namespace GTA.Postpaid.Mobile.Droid
{
    /// <summary>
    /// Adapter for the mixed location and product list built in ProductOfferingViewActivity.
    /// </summary>
    public class LocationListAdapter : BaseAdapter<object>
    {
        Activity context;
        /// <summary>
        /// Must hold only Location and Product instances; any other type fails the Product cast in
        /// GetView.
        /// </summary>
        List<object> items;

        public LocationListAdapter(Activity context, List<object> items)
        {
            this.context = context;
            this.items = items;
        }

        public override object this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view;

            if (items[position] is Location)
            {
                // convertView is ignored: each call inflates a new cell of the layout that fits
                // the item at this position.
                view = context.LayoutInflater.Inflate(Resource.Layout.ProductOfferingLocationCell, null);
                view.FindViewById<TextView>(Resource.Id.textLocation).Text = ((Location)items[position]).Caption;
            }
            else
            {
                Product product = (Product)items[position];
                view = context.LayoutInflater.Inflate(Resource.Layout.ProductOfferingProductCell, null);
                view.FindViewById<TextView>(Resource.Id.textProductName).Text = product.Name;
                view.FindViewById<ImageView>(Resource.Id.ProductImageView).SetImageResource(GetProductImage(product.ProductType));
            }

            return view;
        }

        // The icon of each product type, the same that the services screen shows
        static int GetProductImage(ProductType productType)
        {
            switch (productType)
            {
                case ProductType.LandLine:
                    return Resource.Drawable.icon_landline_phone_selector;
                case ProductType.Video:
                    return Resource.Drawable.icon_video_selector;
                case ProductType.Wireless:
                    return Resource.Drawable.icon_wireless_selector;
                // Every product type not listed above, including Internet, gets the internet icon.
                default:
                    return Resource.Drawable.icon_internet_selector;
            }
        }
    }
}
