/*
 * Application startup for the notification service. It configures Web API and logging, reads the
 * UseFleck setting and fixes the broadcast transport once through BroadcastCenter. With Fleck, it
 * starts a standalone WebSocketServer at the configured location, optionally with a certificate
 * from the local machine store, and wires its callbacks to FleckBroadcastCenter; otherwise it maps
 * the notification routes to the IIS websocket handler. In both modes a client connects, receives
 * a waiting message, and subscribes by sending a JSON SubscriptionRequest that names its project.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Http;
using System.Web.Routing;
using Fleck;
using Newtonsoft.Json;
using NLog;
using zenteRix.Models;
using valreVio.Broadcast;
using valreVio.Routes;

namespace valreVio
{
    public class WebApiApplication : HttpApplication
    {
        private static Logger _logger;
        /// <summary>
        /// The static field keeps the started server reachable for the life of the application
        /// domain.
        /// </summary>
        private static WebSocketServer _server;
        /// <summary>
        /// This is an instance field, but the Fleck log callback set below captures this instance,
        /// so Fleck logging goes through the logger of the application instance that ran startup.
        /// </summary>
        private Logger _fleckLogger;

        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            LogManager.EnableLogging();
            if (_logger == null)
            {
                _logger = LogManager.GetLogger("Global");
            }
            _logger.Info("App started.");

            bool useFleck;
            // A missing or unparsable setting leaves useFleck false, so the IIS path is the
            // default.
            bool.TryParse(ConfigurationManager.AppSettings["UseFleck"], out useFleck);
            // This must run before any request reaches BroadcastCenter or WebSocketListener,
            // because their reads throw while the flag is unset.
            BroadcastCenter.UseFleck = useFleck;

            if (useFleck)
            {
                FleckWebSocketInit();
            }
            else
            {
                RegisterRoutes(RouteTable.Routes);
            }
        }

        private void RegisterRoutes(RouteCollection routes)
        {
            // Both routes use the same handler; only this one supplies a projectId route value,
            // which lets a client subscribe through the URL instead of by message.
            routes.Add("WebSocket with ProjectId Route", new Route("notification/project/{projectId}", new HttpHandlerRoute("~/WebSocketListener.ashx")));

            routes.Add("WebSocket Route", new Route("notification", new HttpHandlerRoute("~/WebSocketListener.ashx")));
        }

        private void FleckWebSocketInit()
        {
            _logger.Debug("Initiating FleckWebSocket with location {0}.", ConfigurationManager.AppSettings["WebSocketLocation"]);

            _fleckLogger = LogManager.GetLogger("FleckLog");

            // Passes Fleck's internal log messages to NLog at the matching level and logs any
            // attached exception as an error.
            FleckLog.LogAction = (level, message, exc) => 
            {
                switch (level)
                {
                    case Fleck.LogLevel.Debug:
                        _fleckLogger.Debug(message);
                        if(exc != null)
                            _fleckLogger.Error(exc);
                        break;
                    case Fleck.LogLevel.Info:
                        _fleckLogger.Info(message);
                        if (exc != null)
                            _fleckLogger.Error(exc);
                        break;
                    case Fleck.LogLevel.Warn:
                        _fleckLogger.Warn(message);
                        if (exc != null)
                            _fleckLogger.Error(exc);
                        break;
                    case Fleck.LogLevel.Error:
                        _fleckLogger.Error(message);
                        if (exc != null)
                            _fleckLogger.Error(exc);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("level", level, null);
                }
            };

            _server = new WebSocketServer(ConfigurationManager.AppSettings["WebSocketLocation"], true);
            _logger.Trace("WebSocketServer initiated");

            string certHash = ConfigurationManager.AppSettings["CertificateThumbprint"];
            
            // Without this setting the server runs with no certificate.
            if (certHash != null)
            {
                _logger.Trace("CertificateThumbprint: " + certHash);
                // Spaces are stripped and letters upper-cased before the search, e.g. "ab cd 12"
                // becomes "ABCD12".
                certHash = certHash.Replace(" ", "").ToUpper();
                var store = new X509Store(StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                // validOnly is false, so the search does not filter out invalid certificates; if
                // none matches, the server starts without one.
                var cert = store.Certificates.Find(X509FindType.FindByThumbprint, certHash, false).OfType<X509Certificate2>().FirstOrDefault();
                if (cert != null)
                {
                    _logger.Trace("Apply Certificate");
                    _server.Certificate = cert;
                }
                store.Close();
                
            }
            // This callback runs once per new connection and attaches handlers to that socket
            // only.
            _server.Start(socket =>
            {
                socket.OnOpen = () =>
                                {
                                    _logger.Debug("Socket opened.");
                                    // A new socket is not registered here; it receives broadcasts
                                    // only after it sends a valid subscription message.
                                    socket.Send("Waiting for the subscription.");
                                };
                socket.OnClose = () =>
                                 {
                                     FleckBroadcastCenter.RemoveSocket(socket);
                                     _logger.Debug("Socket closed.");
                                 };
                socket.OnMessage = message =>
                                   {
                                       if (string.IsNullOrWhiteSpace(message))
                                       {
                                           _logger.Warn("subscription message is null or empty.");
                                           socket.Send("Cannot deserialize subscription message. Closing.");
                                           socket.Close();
                                           return;
                                       }

                                       SubscriptionRequest response;
                                       try
                                       {
                                           response = JsonConvert.DeserializeObject<SubscriptionRequest>(message);
                                       }
                                       catch (Exception e)
                                       {
                                           _logger.Warn(e, "Exception during deserializing.");
                                           socket.Send("Cannot deserialize subscription message. Closing.");
                                           socket.Close();
                                           return;
                                       }

                                       // Removing first means a repeated subscription moves the
                                       // socket to the new project instead of leaving it
                                       // registered under both.
                                       FleckBroadcastCenter.RemoveSocket(socket);
                                       FleckBroadcastCenter.AddSocket(response.ProjectId, socket);

                                       socket.Send("Socket added for broadcasting.");
                                       _logger.Debug("Socket added for broadcasting.");
                                   };
            });
        }

    }


}
