/*
 * Shows two parallel string arrays as rows, with the label taken from items and the value taken
 * from values at the same index. Count comes only from items, so values must be at least as long
 * as items. Otherwise GetView throws IndexOutOfRangeException.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace GTA.Postpaid.Mobile.Droid
{
    public class DoubleListAdapter : BaseAdapter<string>
    {
        private Activity context;
        string[] items;
        string[] values;

        public DoubleListAdapter(Activity context, string[] items, string[] values)
            : base()
        {
            this.context = context;
            this.items = items;
            this.values = values;
        }

        public override string this[int position]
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

        /// <summary>
        /// Reuses convertView when the list supplies one, so TransactionViewRow is inflated only
        /// for new rows. Both text fields are overwritten on every call, so a recycled row never
        /// keeps the previous row's text.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            string s = items[position];
            string v = values[position];
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.TransactionViewRow, null);
            }
            view.FindViewById<TextView>(Resource.Id.TransactionViewRowTextViewTopLeft).Text = s;
            view.FindViewById<TextView>(Resource.Id.TransactionViewRowTextViewBottomRight).Text = v;
            return view;
        }
    }
}
