/*
 * Lists store locations, each row showing the store name, its address and city on one line, and
 * its opening hours.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
	// ListView adapter for store listing
	public class StoreViewActivityListAdapter: BaseAdapter<StoreLocation>
	{
		Activity context;
		StoreLocation[] items;

		public StoreViewActivityListAdapter (Activity context, StoreLocation[] items):base()
		{
			this.context = context;
			this.items = items;
		}
		/// <summary>
		/// Returns the stored object itself, so callers get the full location, including fields the
		/// row does not show, such as the coordinates.
		/// </summary>
		public override StoreLocation this[int position] {  
			get { return items[position]; }  
		}  
		public override int Count {  
			get { return items.Length; }  
		}  

		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var store = items [position];
			
			var view = convertView; // re-use an existing view, if one is available
			if (view == null)
			{
				view = context.LayoutInflater.Inflate (Resource.Layout.StoreListItem, null);
			}

			view.FindViewById<TextView> (Resource.Id.storeName).Text = store.Store;
			// Address and city are joined by one space; a null part becomes an empty string in the
			// concatenation, leaving only the space.
			view.FindViewById<TextView> (Resource.Id.storeLocation).Text = store.Address + " " + store.City;
			view.FindViewById<TextView> (Resource.Id.storeHour).Text = store.OperationHours;
			return view;
		}

	}  
}
