/*
 * Shows an array of ProductService items; each cell gives the service reference and name. GetView
 * reuses the recycled convertView when one is passed and inflates ServiceCell otherwise.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
    // ListView adapter for the services of a product
    public class ServiceListAdapter : BaseAdapter<ProductService>
    {
        Activity context;
        ProductService[] items;

        public ServiceListAdapter(Activity context, ProductService[] items)
        {
            this.context = context;
            this.items = items;
        }

        public override ProductService this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Length; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ProductService service = items[position];
            // A recycled view can only be a ServiceCell, as this adapter inflates no other layout,
            // so only its two texts need setting.
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ServiceCell, null);
            }

            view.FindViewById<TextView>(Resource.Id.textServiceReference).Text = service.ServiceReference;
            view.FindViewById<TextView>(Resource.Id.textName).Text = service.Name;
            return view;
        }
    }
}
