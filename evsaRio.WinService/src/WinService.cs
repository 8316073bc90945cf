/*
 * Runs the service's components as a Windows service. OnStart builds and verifies a SimpleInjector
 * container and resolves the notification listener, web-hook host and queue-listener controller.
 * It then starts them on a background task so that the start call returns without waiting for the
 * database. Pause and continue stop and restart those three components without rebuilding the
 * container, and stop tears them down and disposes the scope and then the container. The _started
 * flag gates the handler that restarts the notification listener when the notification server URL
 * changes.
 */
using System;
using System.ServiceProcess;
using System.Threading.Tasks;
using NLog;
using ZALNETIA.Common.Contracts;
using evsaRio.Bootstrapper;
using evsaRio.Contracts;
using ZALNETIA.Core.Business.Email;
using evsaRio.Utils;
using evsaRio.Contracts.Queue;
using SimpleInjector;

namespace evsaRio.WinService
{
    public partial class WinService : ServiceBase
    {
        private static Logger _logger;
        private static Container _container;
        private IWebHookHost _appHost;
        private INotificationListener _notifListener;
        private IQueueListenersController _controller;
        private IDisposable _scopeDisposable;
        /// <summary>
        /// Set in OnStart before the background start has finished, and cleared first thing in
        /// OnStop. Only the URL-change handler reads it.
        /// </summary>
        private bool _started;

        /// <summary>
        /// Initializes a new instance of the WinService class.
        /// </summary>
        public WinService()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// OnStart handler.
        /// </summary>
        /// <param name="args">Parameters.</param>
        protected override void OnStart(string[] args)
        {
            InitHost();
            var taskFactory = new TaskFactory();
            // StartHost runs on the thread pool while it waits for the database. Failures inside
            // its try block are only logged, so the service still reports itself as started.
            taskFactory.StartNew(StartHost);
            _started = true;
        }

        protected override void OnStop()
        {
            _started = false;
            // The finally block releases the scope and the container even when StopHost rethrows.
            // In that case the exception propagates and the closing base.OnStop call is skipped.
            try
            {
                StopHost();
            }
            finally
            {
                _appHost = null;
                _controller = null;
                _notifListener = null;
                // The scope is disposed before the container that created it, which is the reverse
                // of creation order.
                _scopeDisposable.Dispose();
                _container.Dispose();
            }

            base.OnStop();
        }


        /// <summary>
        /// OnPause handler.
        /// </summary>
        protected override void OnPause()
        {
            StopHost();
            base.OnPause();
        }

        /// <summary>
        /// OnContinue handler.
        /// </summary>
        protected override void OnContinue()
        {
            // Unlike OnStart, this runs StartHost synchronously, so continue blocks until the
            // database is ready and the components have started.
            StartHost();
            base.OnContinue();
        }

        /// <summary>
        /// Performs actual initialization.
        /// </summary>
        private void InitHost()
        {
            // Asks for 60000 ms (60 s) of extra start time to cover bootstrapping and container
            // verification.
            // Only a Windows service control manager takes the request; mono-service throws on it.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                RequestAdditionalTime(60000);
            LogManager.EnableLogging();
            _logger = LogManager.GetLogger("Service");
            _logger.Debug("Init host.");
            
            _logger.Trace("Bootstrapping");
            _container = new Container();
            // The lifestyle is set before any registration, and the settings provider is
            // registered before Init and Verify.
            Bootstrapper.Bootstrapper.SetLifestyle(_container);
            _container.RegisterSingleton<IGlobalSettingsProvider, AppSettingsProvider>();
            Bootstrapper.Bootstrapper.Init(_container);

            _logger.Trace("Verifying container.");
            // Verify builds every registration once, so configuration errors surface here during
            // start. After this call the container accepts no further registrations.
            _container.Verify();
            _logger.Trace("Verified.");

            // The returned object stays open for the life of the service until OnStop disposes it.
            _scopeDisposable = _container.GetInstance<IScopeSupportProvider>().GetScope();
            
            _logger.Trace("Listening to notifications");
            _notifListener = _container.GetInstance<INotificationListener>();
            
            _logger.Trace("Initing webHooks");
            _appHost = _container.GetInstance<IWebHookHost>();
            _appHost.Init();

            // The cast throws InvalidCastException if the resolved web-hook host does not
            // implement the ServiceStack IAppHost interface.
            RazorPageGenerator.GlobalAppHost = (ServiceStack.WebHost.Endpoints.IAppHost)_appHost;

            _controller = _container.GetInstance<IQueueListenersController>();
            ConfigChangesWatcher.NotificationServerUrlChanged +=
                (sender, eventArgs) =>
                {
                    // The handler ignores URL changes that arrive before OnStart sets the flag or
                    // after OnStop clears it; otherwise it stops the listener before starting it
                    // again.
                    if (_started)
                    {
                        _notifListener.StopListening();
                        _notifListener.StartListening();
                    }
                };
        }

        /// <summary>
        /// Performs actual host start.
        /// </summary>
        private void StartHost()
        {
            // This wait happens outside the try block, so only failures after it reach the Fatal
            // logging below.
            _container.GetInstance<IDbChecker>().WaitUntilDbIsReady();

            _logger.Trace("Start host.");
            try
            {
                _container.GetInstance<ILorbevelRequestContext>().UserId = 0;

                _logger.Trace("Start queue listeners");
                // The start order is queue listeners, then the notification listener, then the web
                // host; StopHost stops them in the reverse order.
                _controller.StartAllListeners();

                _logger.Trace("Start notification listener.");
                _notifListener.StartListening();
                
                var port = _container.GetInstance<IGlobalSettingsProvider>().AppPort;
                _logger.Trace("Listening to: {0}", port);
                // The port is the raw AppPort string from appSettings and is null when that key is
                // missing.
                _appHost.Start(port);
                
            }
            catch (Exception ex)
            {
                _logger.Fatal(ex, "Could not start service. See exception message: {0}", ex.Message);
                if (ex.InnerException != null)
                {
                    _logger.Fatal("Inner exception message: {0}",ex.InnerException.Message);
                }
                _logger.Debug("{0}", ex.StackTrace);
            }
        }

        /// <summary>
        /// Performs actual host stop.
        /// </summary>
        private void StopHost()
        {
            // Unlike StartHost, this logs and then rethrows. If an earlier step throws, the later
            // stops are skipped.
            try
            {
                _logger.Trace("Stop host.");
                _logger.Trace("Stopping webhook.");
                _appHost.Stop();

                _logger.Trace("Stopping notificationListener");
                _notifListener.StopListening();
                
                _logger.Trace("Stop queue listeners");
                _controller.StopAllListeners();

                _logger.Trace("End stop.");
            }
            catch (Exception ex)
            {
                _logger.Fatal("Exception in StopHost: {0}", ex.Message);
                if (ex.InnerException != null)
                {
                    _logger.Fatal("Inner exception: {0}", ex.InnerException.Message);
                }
                throw;
            }
        }
    }
}
