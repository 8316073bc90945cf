using System;
using System.Net;
using System.Threading;
using ServiceStack.Logging;
using ServiceStack.Logging.Support.Logging;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using ZALNETIA.Common.Contracts;

namespace AlmeVia.Host.Start
{
    /// <summary>
    /// Starts the public REST API: the AppHost of AlmeVia.Host on the AppPort of App.config, until
    /// Ctrl+C.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var settings = new AppSettingsProvider();
            // Editions.xml is read from <RootSitePath>\Data; the program folder is the site root.
            settings.RootSitePath = AppDomain.CurrentDomain.BaseDirectory;

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };

            var host = new RequestScopedAppHost(settings.ApplicationName, settings, new DebugLogger(typeof(Program)));
            host.Init();
            // E-mails are rendered with this host, as the other ServiceStack hosts do.
            ZALNETIA.Core.Business.Email.RazorPageGenerator.GlobalAppHost = host;
            host.Start(settings.AppPort);
            Console.WriteLine("{0} listening on {1}; Ctrl+C stops it.", settings.ApplicationName, settings.AppPort);
            stop.WaitOne();
            host.Stop();
            // AppHost.Dispose also disposes the SimpleInjector container.
            host.Dispose();
        }
    }

    /// <summary>
    /// Scoped services live for one request. Under HttpListener there is no HttpContext, so the
    /// bootstrapper's scoped lifestyle falls back to an async scope, opened here around each request.
    /// </summary>
    internal class RequestScopedAppHost : AppHost
    {
        private Container _container;

        public RequestScopedAppHost(string serviceName, IGlobalSettingsProvider settingsProvider, params ILog[] loggers)
            : base(serviceName, settingsProvider, loggers)
        {
        }

        protected override void ProcessRequest(HttpListenerContext context)
        {
            // The SimpleInjector container of the AppHost, reached through its Funq adapter.
            _container = _container ?? Container.Resolve<Container>();
            using (AsyncScopedLifestyle.BeginScope(_container))
            {
                base.ProcessRequest(context);
            }
        }
    }
}
