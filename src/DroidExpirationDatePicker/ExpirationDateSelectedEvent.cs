using System;

namespace DroidExpirationDatePicker
{
	/// <summary>
	/// Delegate of the custom event
	/// </summary>
	/// <param name="sender">Control that is calling the method</param>
	/// <param name="e">Month and year selected that will be passed after the event</param>
	public delegate void ExpirationDateSelectedEvent(Object sender, ExpirationDateSelectedEventArgs e);
}
