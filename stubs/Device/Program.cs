// Stand-in for the phone: reads one command a line from standard input and prints the screen after each.
using System;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var device = new Device(typeof(GTA.Postpaid.Mobile.Droid.LoginActivity).Assembly);
            Console.Write(device.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                try
                {
                    if (!device.Execute(line)) break;
                    device.WaitIdle(line.StartsWith("wait") ? 0.5 : 2);
                }
                catch (Exception e) { Console.WriteLine("! " + e.Message); }
                Console.Write(device.Screen());
            }
            return 0;
        }
    }
}
