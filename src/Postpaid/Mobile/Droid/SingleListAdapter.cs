/*
 * Backs a list view with a plain string array, one SingleListItem row per string.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace GTA.Postpaid.Mobile.Droid
{
	// ListView adapter for plain text items
	public class SingleListAdapter: BaseAdapter<string>
	{
		Activity context;
		string[] items;

		public SingleListAdapter (Activity context, string[] items):base()
		{
			this.context = context;
			this.items = items;
		}
		public override string this[int position] {  
			get { return items[position]; }  
		}  
		public override int Count {  
			// Row count is the array length; a null array throws here, and an empty one shows no
			// rows.
			get { return items.Length; }  
		}  

		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var item = items [position];
			
			var view = convertView; // re-use an existing view, if one is available
			if (view == null)
			{
				view = context.LayoutInflater.Inflate (Resource.Layout.SingleListItem, null);
			}

			// Set on every call so a reused view shows this position's string rather than an
			// earlier one.
			view.FindViewById<TextView> (Resource.Id.textItem).Text = item;
			return view;
		}

	}  
}
