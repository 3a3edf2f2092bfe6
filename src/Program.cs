/*
 * Self-hosts the OWIN pipeline defined by WebAPIConfig on port 8881 until Enter is pressed.
 */
using System;
using Microsoft.Owin.Hosting;

namespace OWINKatana
{
    class Program
    {
        static void Main()
        {
            string uri = "http://localhost:8881/";

            WebApp.Start<WebAPIConfig>(url: uri);
            Console.WriteLine("Web Server started");

            // Blocking here keeps the process, and so the server, alive.
            Console.ReadLine();
        }
    }
}
