using System;
using System.Threading;
using ZALNETIA.Common.Contracts;
using SimpleInjector;

namespace welvoDor.Bootstrapper
{
    /// <summary>
    /// Starts the SOAP service self-hosted: builds the container, creates the welvoDor AppHost and
    /// listens on the URL prefix of the AppPort setting (e.g. http://127.0.0.1:51640/) until
    /// Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var container = new Container();
            Bootstrapper.Init(container);

            var appHost = new welvoDor.Host.AppHost(container.GetInstance<IScopeSupportProvider>());
            appHost.Init();
            var url = container.GetInstance<IGlobalSettingsProvider>().AppPort;
            appHost.Start(url);
            Console.WriteLine("welvoDor SOAP service listening on " + url);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            appHost.Stop();
        }
    }
}
