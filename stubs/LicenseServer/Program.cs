// Stand-in for the activation server, which is not here. It listens where the ActivationServer
// setting points by default and refuses every activation: 403, no token.
using System;
using System.IO;
using System.Net;
using System.Web;

namespace LicenseServer
{
    public static class Program
    {
        public static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:5170/");
            listener.Start();
            Console.WriteLine("License server stand-in on http://localhost:5170/ refuses every activation.");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string form = new StreamReader(context.Request.InputStream).ReadToEnd();
                Console.WriteLine("Refused activation of License ID '" + HttpUtility.ParseQueryString(form)["licenseId"] + "'.");
                context.Response.StatusCode = 403;
                context.Response.Close();
            }
        }
    }
}
