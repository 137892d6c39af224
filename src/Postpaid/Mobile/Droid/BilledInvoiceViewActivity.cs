/*
 * Shows one billed invoice as a PDF inside a WebView. OnCreate reads the account id and bill
 * fields from the launching intent, then loads an embedded online document viewer pointed at the
 * service's BillPDF.svc address, built from the account id, bill date, bill cycle and the global
 * security token.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;


namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "Bill View", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class BilledInvoiceViewActivity : Activity
    {
        #region Fields

        ProgressDialog progress;

        WebView webView;

        int AccountID;

        string BillId;
        string BillCycle;
        string BillDate;

        #endregion

        #region Methods

        protected override void OnCreate(Bundle bundle)
        {
            progress = ProgressDialog.Show(this, "", "Loading Billed Invoice...");

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_billed_invoice_view);
            AccountID = Intent.Extras.GetInt("AccountID");
            BillId = Intent.Extras.GetString("BillId");
            BillCycle = Intent.Extras.GetString("BillCycle");
            BillDate = Intent.Extras.GetString("BillDate");

            webView = FindViewById<WebView>(Resource.Id.webView);

            if (AccountID == 56789)
            {
                BillId = "100";
            }

            // The viewer page needs JavaScript, and the plain WebViewClient keeps its navigation
            // inside this WebView instead of handing links to a browser.
            webView.SetWebViewClient(new WebViewClient());
            webView.Settings.JavaScriptEnabled = true;
            webView.LoadUrl("https://docs.google.com/gview?embedded=true&url=" + GTA.Core.Service.Client.ServiceClient.GobalBaseAddress + "BillPDF.svc/" + AccountID.ToString() + "/" + BillDate + "/" + BillCycle + "/" + GTA.Core.Service.Client.ServiceClient.GlobalSecurityToken);
            // The progress dialog closes as soon as loading starts, not when the page has
            // finished.
            progress.Cancel();
        }

        #endregion
    }
}
