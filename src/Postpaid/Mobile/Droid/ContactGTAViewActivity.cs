/*
 * Shows contact details fetched from the information service. OnCreate puts up a progress dialog,
 * inflates the layout, finds the three labels and starts an asynchronous GetContactUs call. The
 * completion handler then fills the phone, email and site labels. A failed call goes to
 * GlobalMethods.GlobalExceptionHandler, which cancels the dialog and shows the error.
 */
using Android.App;
using Android.OS;
using Android.Widget;

using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "Contact GTA")]
    public class ContactGTAViewActivity : Activity
    {
        private TextView phoneLabel;
        private TextView emailLabel;
        private TextView supportLabel;

        ProgressDialog progress;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The dialog is shown before the layout is set and stays up until the completion
            // handler cancels it, whichever way the call ends.
            progress = ProgressDialog.Show(this, "", "Loading Contact GTA...");
            SetContentView(Resource.Layout.GTAInfoContactUsView);

            phoneLabel = FindViewById<TextView>(Resource.Id.PhoneLabel);
            emailLabel = FindViewById<TextView>(Resource.Id.EmailLabel);
            supportLabel = FindViewById<TextView>(Resource.Id.SupportLabel);

            GTAInformationClient c = new GTAInformationClient();
            c.Mode = ServiceMode.Async;
            c.GetContactUsCompleted += HandleGetContactUsCompleted;
            c.GetContactUs();
        }

        void HandleGetContactUsCompleted(object sender, RESTAsyncCallbackArgs<GetContactUsResponse> e)
        {
            // The completion handler may run off the UI thread, so the labels and the dialog are
            // touched only inside RunOnUiThread.
            RunOnUiThread(() =>
            {
                if (e.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler(this, progress, e);
                    return;
                }

                phoneLabel.Text = e.Response.PhoneNumber;
                emailLabel.Text = e.Response.Email;
                supportLabel.Text = e.Response.Site;

                progress.Cancel();
            });
        }
    }
}
