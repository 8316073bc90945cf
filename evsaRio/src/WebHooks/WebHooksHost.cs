/*
 * Hosts the web hook endpoints on ServiceStack's self-hosted HTTP listener, taking services from
 * ItemChangedService's assembly. Each request first gets a scope from the scope support provider,
 * stored in the host context. Configure, run by Init, sets JSON conventions and routes
 * ServiceStack logging to the application's log manager. It also turns exceptions into JSON
 * ErrorResponse bodies and requires an API key on most requests.
 */
using System;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using evsaRio.Common;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO;
using ServiceStack.Common;
using ServiceStack.Common.Extensions;
using ServiceStack.Configuration;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.ServiceModel;
using ServiceStack.Text;
using ServiceStack.WebHost.Endpoints;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace evsaRio.WebHooks
{
    public class WebHooksHost: AppHostHttpListenerLongRunningBase, IWebHookHost
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILogManager _logManager;
        private readonly ILogger _logger;
        private readonly ILogger _innerLogger;
        
        public WebHooksHost(IScopeSupportProvider scopeSupportProvider, ILogManager logManager) : base("WebHooks", typeof(ItemChangedService).Assembly)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
            _logger = logManager.GetLogger("WebHooks");
            _innerLogger = logManager.GetLogger("ServiceStack");
        }

        protected override void ProcessRequest(System.Net.HttpListenerContext context)
        {
            // The scope is stored before base processing, so it is available while the request is
            // handled.
            HostContext.Instance.Items.Add("RequestScope", _scopeSupportProvider.GetScope());
            base.ProcessRequest(context);
        }

        public override void Configure(Funq.Container container)
        {
            _logger.Trace("Configuring ServiceStack.");
            // Lenient matching lets incoming JSON property names match more loosely; dates use ISO
            // 8601.
            JsConfig.PropertyConvention = JsonPropertyConvention.Lenient;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;

            // ReuseScope.None builds a new adapter on every resolve. It gets no threshold, so its
            // default Debug passes all levels, unlike the factory's loggers, which start at Info.
            container.Register<ServiceStack.Logging.ILog>(c =>
            {
                return new LoggerAdapter(_innerLogger);  
            }).ReusedWithin(Funq.ReuseScope.None);

            container.Register<ServiceStack.Logging.ILogFactory>(c =>
            {
                return new LoggerFactoryAdapter(_logManager);
            }).ReusedWithin(Funq.ReuseScope.None);

            // The adapter hands dependency resolution over to the scope support provider.
            container.Adapter = new OuterContainerAdapter(_scopeSupportProvider);


            // Status 500 or above is logged as an error and anything lower only at debug level.
            // The reply carries the numeric status code as text in ErrorCode.
            this.ServiceExceptionHandler = (req, request, exception) =>
            {
                // log your exceptions here
                var logger = TryResolve<ServiceStack.Logging.ILog>();
                if (exception.ToStatusCode() >= 500)
                {
                    logger.Error(exception.Message, exception);
                }
                else
                {
                    logger.Debug(exception.Message, exception);
                }
                return new ErrorResponse { ResponseStatus = new ResponseStatus { ErrorCode = exception.ToStatusCode().ToString(), Message = exception.Message } };
            };

            // This handler logs with the same split but returns nothing, so it serializes the
            // ErrorResponse into the response and closes it itself.
            this.ExceptionHandler = (req, res, name, exception) =>
            {
                var logger = TryResolve<ServiceStack.Logging.ILog>();
                if (exception.ToStatusCode() >= 500)
                {
                    logger.Error(exception.Message, exception);
                }
                else
                {
                    logger.Debug(exception.Message, exception);
                }

                var errorResponse = new ErrorResponse { ResponseStatus = new ResponseStatus { ErrorCode = exception.ToStatusCode().ToString(), Message = exception.Message } };
                res.Write(errorResponse.ToJson());
                res.Close();
            };

            // ArgumentException, which LookupFieldMapping throws for unmatched values, maps to
            // 400; every feature except ProtoBuf is enabled.
            SetConfig(new EndpointHostConfig {
                DefaultContentType = "application/json",
                MapExceptionToStatusCode =
                {
                    {typeof(AccessDeniedException), 403},
                    {typeof(NotFoundException), 404},
                    {typeof(System.IO.DirectoryNotFoundException), 404},
                    {typeof(UserLoginException), 401},
                    {typeof(ArgumentException), 400},
                },
                EnableFeatures = Feature.All.Remove(Feature.ProtoBuf)
            });

            RequestFilters.Add(
                (httpRequest, httpResponse, requestDto) =>
                {
                    // Version and item-changed requests pass without a key. Every other DTO goes
                    // through ApiKeyAuthenticator, whose AuthenticationException for a missing,
                    // malformed, unknown or expired key stops the request.
                    if (requestDto is VersionRequest)
                        return;
                    
                    if (requestDto is ItemChangedRequest)
                        return;
                    
                    var authenticator = new ApiKeyAuthenticator(_logManager);
                    authenticator.TryAuthenticate(httpRequest, string.Empty, requestDto);
                });
            
        }

        public void SetServiceStackHandlerFactoryPath(string serviceStackHandlerFactoryPath)
        {
            Config.ServiceStackHandlerFactoryPath = serviceStackHandlerFactoryPath;
        }

        public void SetMetadataRedirectPath(string metadataRedirectPath)
        {
            Config.MetadataRedirectPath = metadataRedirectPath;
        }

        /// <summary>
        /// Explicit implementation, so holders of IWebHookHost start the host through the base
        /// Init, which runs Configure.
        /// </summary>
        void IWebHookHost.Init()
        {
            Init();
        }
    }
}
