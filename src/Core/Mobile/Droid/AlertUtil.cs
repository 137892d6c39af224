using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using GTA.Core.Service.Contract;
using GTA.Core.Service.Client;

namespace GTA.Core.Mobile.Droid
{
	public class AlertUtil
	{
		// Displays an error under a single text field
		public static void ShowFieldError (Activity activity, EditText textField, GTAEvent theEvent, ScrollView scrollView = null)
		{
			if (scrollView != null)
				scrollView.ScrollTo((int)textField.GetX(), (int)textField.GetY());
			textField.Error = theEvent.Message;
			textField.RequestFocus();
		}

		// Displays error(s) under text fields based on exception
		public static void ShowFieldError (Activity activity, Dictionary<string, View> fields, Exception exception, ScrollView scrollView = null)
		{
			// Server returned business logic errors
			if (exception is ServiceBusinessException)
			{
				var events = ((ServiceBusinessException)exception).Response.Events;
				ShowFieldError(activity, fields, events, scrollView);
			}
			// Some other error happened on server
			else 
			{
				ShowExceptionAlert(activity, exception);
			}
		}
		
		// Displays error(s) under text fields based on GTAEventList
		public static void ShowFieldError (Activity activity, Dictionary<string, View> fields, GTAEventList theEvents, ScrollView scrollView = null)
		{
			bool found = false;
			bool scrolled = false;
			foreach (var item in fields)
			{
				foreach (var evt in theEvents)
				{
					if (item.Key == evt.Reference)
					{
						// Show the error message
						if (item.Value is EditText)
						{
							((EditText)item.Value).Error = evt.Message;
						}
						
						// Scroll to the text field that has an error, we only scroll to the first textfield with error
						if (!scrolled) 
						{
							scrolled = true;
							if (scrollView != null)
								scrollView.ScrollTo((int)item.Value.GetX(), (int)item.Value.GetY());
							item.Value.RequestFocus();
						}
						
						found = true;
					}
				}
			}
			// If error field is not found, just show first error message in an alert, or the general one when there is none
			if (!found && theEvents.Count > 0)
				AlertUtil.ShowEventAlert (activity, theEvents[0]);	
			else if (!found)
				ShowAlert (activity, "", "An error was encountered processing the request");
		}
		
		// Handle server exceptions
		public static void ShowExceptionAlert(Activity activity, Exception ex) 
		{
			// The check for at least one event guards the [0] read below.
			if (ex is ServiceBusinessException && ((ServiceBusinessException)ex).Response.Events.Count > 0)
			{
				// Get first event
				var theEvent = ((ServiceBusinessException)ex).Response.Events[0];
				ShowEventAlert(activity, theEvent);
			}
			else
			{
				ShowAlert (activity, "", "An error was encountered processing the request");
			}
		}
		
		// Show error event
		public static void ShowEventAlert (Activity activity, GTAEvent theEvent)
		{
			ShowAlert (activity, theEvent.EventClass.ToString (), theEvent.Message);
		}
		
		// Show error message
		public static void ShowAlert (Activity activity, string title, string message)
		{
			// The title is ignored, so only the message appears in the dialog.
			AlertDialog.Builder alert = new AlertDialog.Builder (activity);
			alert.SetMessage (message);
			alert.SetPositiveButton ("OK", AlertOK);
			alert.Show ();	
		}
		
		public static void AlertOK (object sender, EventArgs args) {
			// Event handler not using this for now
		}
			
		// Clears the error messages from the text fields
		public static void ClearFieldErrors (IEnumerable<View> fields)
		{
			foreach (var field in fields)
			{
				if (field is EditText)
					((EditText)field).Error = null;
			}
		}
	}	

}
