/*
 * Screen titled Usage that only inflates the UsageDetail layout; it requests no data and wires up
 * no controls.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;
using GTA.Core.Mobile.Droid;

namespace GTA.Postpaid.Mobile.Droid
{
	/// <summary>
	/// The Label gives the title Android shows for this activity.
	/// </summary>
	[Activity (Label = "Usage")]			
	public class UsageViewActivity : Activity
	{
		#region Methods

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.UsageDetail);
		}

		#endregion

	}
}
