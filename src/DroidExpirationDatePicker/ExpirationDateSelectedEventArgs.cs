/*
 * Holds the month and year a user confirmed in the expiration picker dialog.
 */
using System;

namespace DroidExpirationDatePicker
{
	public class ExpirationDateSelectedEventArgs : EventArgs
	{
		/// <summary>
		/// Runs from 1 for January to 12 for December.
		/// </summary>
		public int Month { get; internal set; }
		public string MonthName { get; internal set; }
		public string MonthAbbr { get; internal set; }
		public int Year { get; set; }
		
		public ExpirationDateSelectedEventArgs ()
		{
		}
	}
}
