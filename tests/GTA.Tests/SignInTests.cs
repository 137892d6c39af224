/*
 * Covers sign-in: launching shows the login page with a progress indicator, following the login
 * URL clears it, and SignIn lands on the home screen with the account loaded into PostpaidApp.
 * Further tests cover an unknown user's error dialog, redirects that sign nobody in, each home
 * entry's round trip, and saved credentials.
 */
using System;
using System.IO;
using System.Threading;
using GTA.Core.Service.Client;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Mobile;
using GTA.Postpaid.Service.Contract;
using Xunit;

namespace GTA.Tests
{
    public class SignInTests : AppTest
    {
        [Fact]
        public void TheLoginPageRedirectSignsInAndHomeShowsItsEntriesWithTheAccountLoaded()
        {
            Shows(Do(), "== GTA Mobile ==", "url: " + LoginHost + "/Login.aspx", "[progress] Launching App");
            Shows(Do("follow " + LoginHost + "/esp/security/login"), "url: " + LoginHost + "/esp/security/login");
            // The progress indicator is gone once the login page itself is shown.
            Assert.DoesNotContain("[progress]", Phone.Screen());

            Shows(SignIn("atanaka"), "#HomeMainLinearLayout", "\"Bill & Pay\"", "\"Services\"", "\"Find a Store\"", "\"FAQ\"", "\"Contact GTA\"");
            Assert.Equal(1002, PostpaidApp.Account.AccountId);
        }

        [Fact]
        public void AnUnknownUserGetsTheServiceErrorAndStaysOnTheLoginScreen()
        {
            // The UserID query parameter of the LoginSuccessful redirect carries the user id that
            // the app signs in with.
            var screen = Do("follow " + LoginHost + "/esp/security/login", "follow " + LoginHost + "/LoginSuccessful.aspx?UserID=nobody");
            Shows(screen, "== GTA Mobile ==", "[dialog] User nobody was not found.");
            Assert.DoesNotContain("[progress]", screen);
            Shows(Do("button OK", "wait 1"), "== GTA Mobile ==");
        }

        [Fact]
        public void ARedirectToAnotherHostOrOverCleartextSignsNobodyIn()
        {
            // A redirect from another host, or one over http, leaves the app on the login screen
            // with nobody signed in.
            Shows(Do("follow " + LoginHost + "/esp/security/login", "follow https://elsewhere.example/LoginSuccessful.aspx?UserID=mlopez", "wait 1"), "== GTA Mobile ==");
            Shows(Do("follow http://mobilewebservice.example/LoginSuccessful.aspx?UserID=mlopez", "wait 1"), "== GTA Mobile ==");
        }

        [Fact]
        public void HomeEntriesOpenTheirScreensAndBackReturnsHome()
        {
            SignIn("mlopez");
            // Pairs: the home entry to tap, then the title of the screen it must open.
            var entries = new[] { "Bill & Pay", "Bill & Pay", "Services", "Products", "Find a Store", "Store Locations", "FAQ", "FAQ", "Contact GTA", "Contact GTA" };
            for (int i = 0; i < entries.Length; i += 2)
            {
                Do("tap " + entries[i]);
                On(entries[i + 1]);
                Do("back");
                On("GTA Home");
            }
        }

        [Fact]
        public void SavedCredentialsAreEncryptedAndSignInAgain()
        {
            // Points the static clients at a fixed local port instead of at a per-test host.
            ServiceClient.GobalBaseAddress = "http://localhost:5080/";
            var signedIn = new AutoResetEvent(false);
            // PostpaidApp is static, so the handler is removed in finally to keep it from firing
            // in later tests. Both logins wait on the same AutoResetEvent.
            RESTAsyncCallbackEventHandler<GetSessionResponse> done = (s, e) => { Assert.Null(e.Exception); signedIn.Set(); };
            PostpaidApp.LoginCompleted += done;
            try
            {
                PostpaidApp.DeleteCredentials();
                Assert.False(PostpaidApp.HasSavedCredentials);
                // Passing true saves the credentials; the file in the Personal folder must not
                // contain the user id as plain text.
                PostpaidApp.Login("ktanaka", true);
                Assert.True(signedIn.WaitOne(10000));
                Assert.True(PostpaidApp.HasSavedCredentials);
                Assert.DoesNotContain("ktanaka", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "credentials.json")));

                // With the global token cleared, Login() with no arguments must sign in again from
                // the saved file and set a new token.
                ServiceClient.GlobalSecurityToken = null;
                PostpaidApp.Login();
                Assert.True(signedIn.WaitOne(10000));
                Assert.NotNull(ServiceClient.GlobalSecurityToken);

                PostpaidApp.DeleteCredentials();
                Assert.False(PostpaidApp.HasSavedCredentials);
                // Once the credentials are deleted, Login() throws exactly System.Exception,
                // because Assert.Throws does not accept subclasses.
                Assert.Throws<Exception>(() => PostpaidApp.Login());
            }
            finally
            {
                PostpaidApp.LoginCompleted -= done;
            }
        }
    }
}
