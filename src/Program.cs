/*
 * Starts a self-hosted ASP.NET Web API server at the base URL passed as the first command-line
 * argument and serves it until Enter is pressed. Startup failures are logged rather than rethrown.
 */
using System;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.SelfHost;
using SBase;

namespace WEBHOST
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                if (args.Length == 0)
                    Console.WriteLine("No startup url received !");
                else
                {
                    string url = args[0];
                    var config = new HttpSelfHostConfiguration(url);
                    // With no XML media types left, content negotiation uses the remaining
                    // formatters, such as JSON.
                    config.Formatters.XmlFormatter.SupportedMediaTypes.Clear();
                    config.MaxReceivedMessageSize = int.MaxValue;
                    // The template has no appid segment, so appid reaches actions only as a
                    // default route value.
                    config.Routes.MapHttpRoute(
                            name: "DefaultApiRoute",
                            routeTemplate: "LordaliaServer/{controller}/{action}/{id}",
                            defaults: new { appid = "WEB", id = RouteParameter.Optional }
                        );

                    using (HttpSelfHostServer server = new HttpSelfHostServer(config))
                    {
                        // An open failure surfaces here as an AggregateException, which the catch
                        // below logs.
                        server.OpenAsync().Wait();
                        Console.WriteLine("Web Server running on " + url + "/LordaliaServer/WEB/");
                        Console.WriteLine("Press Enter to quit.");
                        // Pressing Enter leaves the using block, which disposes the server and
                        // stops it listening.
                        Console.ReadLine();
                    }
                }
            }
            catch (Exception exc)
            {
                Utils.WriteLog(exc, Utils.LogType.Error);
            }
        }
    }
}
