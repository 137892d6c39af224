/*
 * Lists billable elements by name and month-to-date usage, rendered by ToString, in the same row
 * layout the surcharge list uses.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
	// ListView adapter for services
	public class ServiceUsageListAdapter: BaseAdapter<BillableElement>
	{
		Activity context;
		BillableElement[] billableElements;

		public ServiceUsageListAdapter (Activity context, BillableElement[] billableElements):base()
		{
			this.context = context;
			this.billableElements = billableElements;
		}
		public override BillableElement this[int position] {  
			get { return billableElements[position]; }  
		}  
		public override int Count {  
			get { return billableElements.Length; }  
		}  

		/// <summary>
		/// Ids are just positions, so they change if the array order changes and carry no element
		/// identity.
		/// </summary>
		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var be = billableElements [position];
			
			var view = convertView; // re-use an existing view, if one is available
			if (view == null)
			{
				view = context.LayoutInflater.Inflate (Resource.Layout.AccountUsageScreenListRow, null);
			}

			// Both labels are rewritten on each call because a recycled convertView still holds
			// the text of whatever row it showed before.
			view.FindViewById<TextView> (Resource.Id.usageItem).Text = be.Name;
			view.FindViewById<TextView> (Resource.Id.usageDescription).Text = be.MonthToDateUsage.ToString();
			return view;
		}

	}  
}
