/*
 * Holds a single settable user identifier string, with no other state or behavior.
 */
using Android.Content.Res;
using Android.Locations;
using Android.Net.Wifi;
using Java.Util;


namespace GTA.Postpaid.Mobile
{
	/// <summary>
	/// Credentials.
	/// </summary>
	public class Credentials
	{
		public string UserId { get; set; }
	}
}
