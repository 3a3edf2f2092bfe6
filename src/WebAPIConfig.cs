/*
 * Builds the OWIN pipeline: Web API routing first, then static files from a Pages folder beside
 * the executable.
 */
using Owin;
using System.IO;
using System.Reflection;
using System.Web.Http;
using Microsoft.Owin.StaticFiles;

namespace OWINKatana
{
    public class WebAPIConfig
    {
        public void Configuration(IAppBuilder appBuilder)
        {
            HttpConfiguration configuration = new HttpConfiguration();
            // Because the template includes {action}, the method name is part of the URL, e.g.
            // api/Sample/GetDate.
            configuration.Routes.MapHttpRoute(name: "DefaultApi", routeTemplate: "api/{controller}/{action}");
            appBuilder.UseWebApi(configuration);

            string exeLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string pagesLocation = Path.Combine(exeLocation, "Pages");

            // Registered after Web API, so Web API sees each request first.
            appBuilder.UseStaticFiles(pagesLocation);
        }
    }
}
