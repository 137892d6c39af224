/*
 * Shows each surcharge as a row with its name and its charge rendered by ToString, in the shared
 * usage row layout.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
	// ListView adapter for service surcharges
	public class ServiceSurchargeListAdapter: BaseAdapter<Surcharge>
	{
		Activity context;
		Surcharge[] surcharges;

		public ServiceSurchargeListAdapter (Activity context, Surcharge[] surcharges):base()
		{
			this.context = context;
			this.surcharges = surcharges;
		}
		public override Surcharge this[int position] {  
			get { return surcharges[position]; }  
		}  
		public override int Count {  
			// The array given to the constructor must not be null, since Count reads its Length
			// directly.
			get { return surcharges.Length; }  
		}  

		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var surcharge = surcharges [position];
			
			var view = convertView; // re-use an existing view, if one is available
			if (view == null)
			{
				view = context.LayoutInflater.Inflate (Resource.Layout.AccountUsageScreenListRow, null);
			}

			// Both text fields are set on every call so a reused row never keeps the previous
			// surcharge's values.
			view.FindViewById<TextView> (Resource.Id.usageItem).Text = surcharge.Name;
			view.FindViewById<TextView> (Resource.Id.usageDescription).Text = surcharge.Charge.ToString();
			return view;
		}

	}  
}
