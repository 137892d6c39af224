using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;

namespace DroidExpirationDatePicker
{
	/// <summary>
	/// Expiration date picker.
	/// </summary>
	public class ExpirationDatePicker
	{
		/// <summary>
		/// The context.
		/// </summary>
		private Activity context;
		
		/// <summary>
		/// The dialog.
		/// </summary>
		private AlertDialog dialog;
		
		/// <summary>
		/// The month picker.
		/// </summary>
		private NumberPicker pickerMonth;
		
		/// <summary>
		/// The year picker.
		/// </summary>
		private NumberPicker pickerYear;
		
		/// <summary>
		/// The earliest date.
		/// </summary>
		private DateTime earliestDate;
		
		/// <summary>
		/// The latest date.
		/// </summary>
		private DateTime latestDate;
		
		/// <summary>
		/// The months.
		/// </summary>
		private static string[] months = 
			{"January", "February", "March", "April", "May", "June",
			"July", "August", "September", "October", "November", "December"};
		
		/// <summary>
		/// The initials of the months.
		/// </summary>
		private static string[] monthsAbbr = 
			{"Jan", "Feb", "Mar", "Apr", "May", "Jun",
			"Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};
		
		/// <summary>
		/// Gets or sets the earliest date.
		/// </summary>
		/// <value>
		/// The earliest date.
		/// </value>
		public DateTime EarliestDate 
		{ 
			get
			{
				return earliestDate;
			}
			set
			{
				SetEarliestDate(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the latest date.
		/// </summary>
		/// <value>
		/// The latest date.
		/// </value>
		public DateTime LatestDate 
		{ 
			get
			{
				return latestDate;
			}
			set
			{
				SetLatestDate(value);
			}
		}
		
		/// <summary>
		/// Occurs when selected.
		/// </summary>
		public event ExpirationDateSelectedEvent Selected;
		
		/// <summary>
		/// Occurs when cancelled.
		/// </summary>
		public event EventHandler Cancelled;
		
		/// <param name='activity'>
		/// Activity.
		/// </param>
		public ExpirationDatePicker(Activity activity)
		{
			context = activity;
			
			//Set up the dialog and its layout
			var builder = new AlertDialog.Builder(context);
			builder.SetTitle("Select Expiration Date");
			
			//prepare number pickers
			pickerMonth = new NumberPicker(context);
			// The month value runs from 1 to 12, matching DateTime.Month and the indexes used in
			// OKClicked.
			pickerMonth.MinValue = 1;
			pickerMonth.MaxValue = 12;
			// The displayed labels must have exactly MaxValue - MinValue + 1 entries, so the
			// twelve month names match the range 1 to 12.
			pickerMonth.SetDisplayedValues(months);
			pickerMonth.ValueChanged += MonthChanged;

			pickerYear = new NumberPicker(context);
			pickerYear.ValueChanged += YearChanged;
			
			//prepare layout
			var layout = new LinearLayout(context);
			layout.Orientation = Orientation.Horizontal;
			layout.SetGravity(GravityFlags.Center);
			layout.AddView(pickerMonth);
			layout.AddView(pickerYear);
			
			//Finish up the dialog
			builder.SetView(layout);
			builder.SetPositiveButton("OK", OKClicked);
			builder.SetNegativeButton("Cancel", CancelClicked);
			dialog = builder.Create();
			
			//Set default dates
			EarliestDate = DateTime.Now;
			LatestDate = EarliestDate.AddYears (7);
		}

		/// <summary>
		/// Sets the earliest date.
		/// </summary>
		/// <param name='value'>
		/// Value.
		/// </param>
		protected void SetEarliestDate(DateTime value)
		{
			earliestDate = value;
			if(pickerMonth != null)
			{
				// The month wheel is moved to the earliest month, but the month range is not
				// narrowed. Earlier months in the same year are still selectable, and only the OK
				// button blocks them.
				pickerMonth.Value = earliestDate.Month;
			}
			if(pickerYear != null)
			{
				// The year range starts at the earliest year, so earlier years cannot be picked at
				// all.
				pickerYear.MinValue = earliestDate.Year;
			}
		}
		
		/// <summary>
		/// Sets the latest date.
		/// </summary>
		/// <param name='value'>
		/// Value.
		/// </param>
		protected void SetLatestDate(DateTime value)
		{
			latestDate = value;
			if(pickerYear != null)
			{
				// Only the year is bounded at the top. Any month of the latest year is allowed.
				pickerYear.MaxValue = latestDate.Year;
			}
		}
		
		/// <summary>
		/// Show this instance.
		/// </summary>
		public void Show()
		{
			dialog.Show ();
		}
		
		/// <summary>
		/// OKs the clicked.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		protected void OKClicked(object sender, EventArgs e)
		{
			// With no subscribers, OK just closes the dialog and reports nothing.
			if(Selected != null)
			{
				var args = new ExpirationDateSelectedEventArgs();
				args.Month = pickerMonth.Value;
				// The picker value is 1-based and the arrays are 0-based, so 1 maps to index 0
				// ("January").
				args.MonthName = months[pickerMonth.Value - 1];
				args.MonthAbbr = monthsAbbr[pickerMonth.Value - 1];
				args.Year = pickerYear.Value;
				Selected(this, args);
			}
		}
		
		/// <summary>
		/// Cancels the clicked.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		protected void CancelClicked(object sender, EventArgs e)
		{
			if(Cancelled != null)
			{
				// A fresh, empty EventArgs is sent, and the cancel result carries no date.
				Cancelled(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// Handler when the month changes.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		protected void MonthChanged(object sender, EventArgs e)
		{
			UpdateOKButton ();
		}
		
		/// <summary>
		/// Handler when year changes.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		protected void YearChanged(object sender, EventArgs e)
		{
			UpdateOKButton ();
		}

		/// <summary>
		/// Updates the OK button.
		/// </summary>
		protected void UpdateOKButton()
		{
			// The positive button comes from the dialog built in the constructor, so this runs
			// against that same dialog.
			Button ok = dialog.GetButton ((int)DialogButtonType.Positive);

			//check if this date is the earliest valid date
			if(new DateTime (pickerYear.Value, pickerMonth.Value, 1).CompareTo(new DateTime(earliestDate.Year, earliestDate.Month, 1)) < 0)
			{
				//if we are less then the earliest date, disable using it
				ok.Enabled = false;
			}
			else
			{
				//otherwise we are only checking latest date, and that will always work
				ok.Enabled = true;
			}
		}
	}
}
