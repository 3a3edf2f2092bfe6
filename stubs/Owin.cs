// Stand-in for what src/ calls of the OWIN packages, which no registry here serves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Owin;

namespace Owin
{
    public interface IAppBuilder : IList<Func<HttpRequestMessage, HttpResponseMessage>>
    {
    }

    class AppBuilder : List<Func<HttpRequestMessage, HttpResponseMessage>>, IAppBuilder
    {
    }

    public static class AppBuilderExtensions
    {
        public static void UseWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            HttpClient client = new HttpClient(new HttpServer(configuration));
            app.Add(request => client.SendAsync(request).Result);
        }

        // Serves the folder at the request path of its name.
        public static void UseStaticFiles(this IAppBuilder app, string folder)
        {
            app.Add(request =>
            {
                string file = Path.GetDirectoryName(folder) + request.RequestUri.AbsolutePath;
                return file.StartsWith(folder + "/") && File.Exists(file) ? new HttpResponseMessage { Content = new StreamContent(File.OpenRead(file)) } : new HttpResponseMessage(HttpStatusCode.NotFound);
            });
        }
    }
}

namespace Microsoft.Owin.StaticFiles
{
}

namespace Microsoft.Owin.Hosting
{
    public static class WebApp
    {
        public static IDisposable Start<TStartup>(string url)
        {
            AppBuilder app = new AppBuilder();
            typeof(TStartup).GetMethod("Configuration").Invoke(Activator.CreateInstance<TStartup>(), new object[] { app });
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    // Only method and URL reach handlers, and only status and body return;
                    // Katana's HttpListener host also carries headers and request bodies.
                    HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                    // Any non-404 answer ends the chain, unlike OWIN, where each middleware
                    // decides whether to call the next.
                    HttpResponseMessage response = app.Select(handler => handler(request)).FirstOrDefault(answer => answer.StatusCode != HttpStatusCode.NotFound);
                    context.Response.StatusCode = (int)(response?.StatusCode ?? HttpStatusCode.NotFound);
                    response?.Content?.CopyToAsync(context.Response.OutputStream).Wait();
                    context.Response.Close();
                }
            });
            return listener;
        }
    }
}
