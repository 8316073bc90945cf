/*
 * Starts the web application: it builds a SimpleInjector container, registers the settings
 * provider, bootstraps the remaining services, and records how far the server clock is from the
 * database clock. It then starts the ServiceStack host under the "api" path and hands it to the
 * Razor page generator. Before each response's headers are sent, the "Server" header is removed.
 */
using System;
using ServiceStack;
using ralbeRio.Host;
using SimpleInjector;
using System.Web;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Repository;
using ralbeRio.Bootstrapper;
using ZALNETIA.Common;
using ZALNETIA.Core.Business.Email;

namespace ralbeRio.Host.AspNet
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            Container container = new Container();
            Bootstrapper.Bootstrapper.SetLifestyle(container);
            container.RegisterSingleton<IGlobalSettingsProvider, AppSettingsProvider>();

            // The settings provider is registered before Init, so the bootstrapper can resolve it.
            Bootstrapper.Bootstrapper.Init(container);

            var globalSettingsProvider = container.GetInstance<IGlobalSettingsProvider>();
            // The offset is measured once at startup.
            globalSettingsProvider.TimeSpanBetweenServerAndDb = GetTimeSpanBetweenServerAndDb(container);

            var appHost = new AppHost(container.GetInstance<IScopeSupportProvider>(), container.GetInstance<ILogManager>());
            appHost.Config.ServiceStackHandlerFactoryPath = "api";
            appHost.Config.MetadataRedirectPath = "api/metadata";
            appHost.Init();

            RazorPageGenerator.GlobalAppHost = appHost;
        }

        private TimeSpan GetTimeSpanBetweenServerAndDb(Container container)
        {
            var result = new TimeSpan();
            var sysInfoRepository = container.GetInstance<ISysInfoRepository>();
            // A null repository leaves the offset at zero.
            if (sysInfoRepository == null)
            {
                return result;
            }

            var dbTime = sysInfoRepository.GetDbDateTime();
            // A positive result means the server clock is ahead; for example, server 12:00:05
            // minus database 12:00:00 gives 5 seconds.
            result = DateTime.Now - dbTime;
            return result;
        }

        private void Application_PreSendRequestHeaders()
        {
            HttpContext.Current.Response.Headers.Remove("Server");
        }
    }
}
