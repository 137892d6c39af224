/*
 * Startup screen that signs the user in through a web page. OnCreate reads the service base
 * address from shared preferences, then opens the login page in a WebView whose client watches
 * every navigation. When the browser reaches the success page on the login page's own scheme, host
 * and port, the client extracts a user id from the query and calls Login. Login asks PostpaidApp
 * for a session, and the completion handler opens HomeViewActivity with the session's AccountID,
 * then finishes this activity. The settings screen is started for a result so the base address is
 * read again when it closes.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using GTA.Core.Mobile.Droid;

using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "GTA Mobile", MainLauncher = true, Icon = "@drawable/GTAProa", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class LoginActivity : Activity
    {
        private WebView loginWebView;

        /// <summary>
        /// Also the reference origin that IsLoginHost compares success URLs against.
        /// </summary>
        private const string LoginPageUrl = "https://mobilewebservice.example/Login.aspx";

        public delegate void LoginHandler(string UserID);

        /// <summary>
        /// Static so the nested LoginWebViewClient can cancel the launch dialog; Login replaces it
        /// with a new dialog.
        /// </summary>
        public static ProgressDialog progress;


        GetSessionResponse sesResp;




        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LoginView);

            // With readAgain false, defaults are written only the first time, so an environment
            // the user chose is not overwritten on later launches.
            PreferenceManager.SetDefaultValues(this, Resource.Xml.preferences, false);

            ISharedPreferences settings = PreferenceManager.GetDefaultSharedPreferences(this);
            // Becomes an empty string when pref_environment has no value.
            ServiceClient.GobalBaseAddress = settings.GetString("pref_environment", "");



            progress = ProgressDialog.Show(this, "", "Launching App");
            loginWebView = FindViewById<WebView>(Resource.Id.LoginWebView);
            loginWebView.Settings.JavaScriptEnabled = true;
            loginWebView.SetWebViewClient(new LoginWebViewClient(Login));            
            loginWebView.LoadUrl(LoginPageUrl);            
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.optionsmenu, menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_settings:
                    // Request code 1 is the value OnActivityResult checks before reading the
                    // environment setting again.
                    StartActivityForResult(typeof(MySettingsActivity), 1);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // The setting is read again whatever the resultCode, so the address updates even when
            // settings are closed with Back.
            if (requestCode == 1)
            {
                ISharedPreferences settings = PreferenceManager.GetDefaultSharedPreferences(this);
                ServiceClient.GobalBaseAddress = settings.GetString("pref_environment", "");
            }
        }


        public void Login(string UserID)
        {
            progress = ProgressDialog.Show(this, "", "Logging in...this may take a few seconds...");
            // Subscribed once per login and removed in the handler, so repeated logins do not
            // stack handlers.
            PostpaidApp.LoginCompleted += GetByUserIdCompleted;
            PostpaidApp.Login(UserID, false);
        }

        protected void GetByUserIdCompleted(object sender, RESTAsyncCallbackArgs<GetSessionResponse> args)
        {
            PostpaidApp.LoginCompleted -= GetByUserIdCompleted;
            RunOnUiThread(() =>
            {
                // Cancelled before the error check, so GlobalExceptionHandler receives a dialog
                // that is already dismissed.
                progress.Cancel();

                if (args.Exception != null)
                {
                    GlobalMethods.GlobalExceptionHandler(this, progress, args);
                    return;
                }

                sesResp = args.Response;


                Intent serviceIntent = new Intent(this, typeof(HomeViewActivity));

                serviceIntent.PutExtra("AccountID", sesResp.AccountID);
                this.StartActivity(serviceIntent);
                // Finishing removes the login screen from the back stack, so Back from the home
                // screen does not return here.
                this.Finish();
            });
        }

        private class LoginWebViewClient : WebViewClient
        {
            LoginHandler loginHandler;


            public LoginWebViewClient(LoginHandler handler)
            {
                loginHandler = handler;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // The client loads every URL itself and returns true, so navigation never leaves
                // this WebView.
                view.LoadUrl(url);

                if (url != null)
                {
                    Uri uri = new Uri(url);

                    // Reaching the login form path means the page is up, so the launch dialog is
                    // dismissed.
                    if (uri.AbsolutePath == "/esp/security/login")
                    {
                        progress.Cancel();
                    }

                    if (uri.AbsolutePath == "/LoginSuccessful.aspx" && IsLoginHost(uri))
                    {
                        if (uri.Query != null)
                        {
                            // Takes the text after the first '='; for example, the query "?uid=42"
                            // splits into "?uid" and "42", which yields the user id "42".
                            string[] query = uri.Query.Split('=');

                            string UserID = query[1];

                            loginHandler(UserID);
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Scheme and host are compared ignoring case, and the port must match exactly. A
            /// success page on the same host but a different port is rejected.
            /// </summary>
            private static bool IsLoginHost(Uri uri)
            {
                Uri loginUri = new Uri(LoginPageUrl);
                return string.Equals(uri.Scheme, loginUri.Scheme, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(uri.Host, loginUri.Host, StringComparison.OrdinalIgnoreCase)
                    && uri.Port == loginUri.Port;
            }
        }
    }
}
