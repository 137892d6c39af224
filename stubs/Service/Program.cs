// Stand-in for the GTA web service (*.svc): the console program that runs ServiceHost until it is killed.
using System;
using System.IO;
using System.Threading;

namespace GTA.ServiceStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GTA_SERVICE_URL") ?? "http://localhost:5080/";
            var host = new ServiceHost(address, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            host.Start();
            Console.WriteLine("GTA service stand-in listening on " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
