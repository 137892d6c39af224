using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Host;
using GTA.Postpaid.Mobile.Droid;
using GTA.ServiceStandIn;
using Xunit;

namespace GTA.Tests
{
    // Runs the app on the device against a fresh service stand-in at the app's default address.
    [Collection("app")]
    public abstract class AppTest : IDisposable
    {
        protected const string LoginHost = "https://mobilewebservice.example";
        protected readonly ServiceHost Service = StartService("http://localhost:5080/");
        protected Device.Device Phone = new Device.Device(typeof(LoginActivity).Assembly);

        protected static ServiceHost StartService(string address)
        {
            var host = new ServiceHost(address, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            host.Start();
            return host;
        }

        // Open screens are closed, so that none stays subscribed to PostpaidApp's events in the next test.
        public virtual void Dispose()
        {
            AndroidHost.Run(() => AndroidHost.Activities.ToList().ForEach(a => a.Finish()));
            Phone.WaitIdle(1);
            Service.Stop();
            AndroidHost.Stop();
        }

        // Runs the commands as a user types them, each once the screen is idle, and gives the screen.
        protected string Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Phone.Execute(command);
                Phone.WaitIdle();
            }
            Assert.Empty(AndroidHost.Crashes);
            return Phone.Screen();
        }

        // Waits until the screen with this label is on top, and gives the screen.
        protected string On(string label)
        {
            for (int i = 0; i < 200 && (Phone.Top == null || Phone.Top.Label != label); i++) Thread.Sleep(50);
            Phone.WaitIdle();
            Assert.Equal(label, Phone.Top?.Label);
            return Phone.Screen();
        }

        protected string SignIn(string user)
        {
            Do("follow " + LoginHost + "/esp/security/login", "follow " + LoginHost + "/LoginSuccessful.aspx?UserID=" + user);
            return On("GTA Home");
        }

        protected static void Shows(string screen, params string[] lines)
        {
            foreach (var line in lines) Assert.True(screen.Contains(line), "Missing \"" + line + "\" in:\n" + screen);
        }
    }
}
