/*
 * Builds the ServiceStack host. Configure sets JSON conventions, logging, error responses,
 * endpoint settings, plugins, authentication, validators and background tasks. CreateServiceRunner
 * gives each request type an ApiRunner with a fixed set of exception handlers. ProcessRequest runs
 * as a global request filter: it logs the request, enforces authentication except for exempt
 * request types, and copies the session's request context into the request-scoped context.
 * OnEndRequest sends queued notifications on the thread pool after each request.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Funq;
using ZALNETIA.Common;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Business;
using evsaRio.Jira.Contracts.Exceptions;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Host.Security;
using ralbeRio.Host.Security.Auth.Providers;
using ralbeRio.Service.Entity.Validation;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Integration;
using ServiceStack.Common.Extensions;
using ServiceStack.Common.Web;
using ServiceStack.Configuration;
using ServiceStack.FluentValidation;
using ServiceStack.Logging;
using ServiceStack.Logging.Support.Logging;
using ServiceStack.Razor;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.Text;
using ServiceStack.Validation;
using ServiceStack.WebHost.Endpoints;
using ServiceStack.WebHost.Endpoints.Support;
using Swagger2.Export.Service;
using Swagger2.Export.Service.DTO;
using ZALNETIA.Core;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.BackgroundTasks;
using AlmeVia.Api.Swagger;

#endregion

namespace ralbeRio.Host
{
    public class AppHost : AppHostBase
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILogger _innerLogger;
        private readonly ILogManager _logManager;

        /// <summary>
        /// Services are found by scanning the assemblies that contain ProjectService and
        /// Swagger2Service.
        /// </summary>
        public AppHost(IScopeSupportProvider scopeSupportProvider, ILogManager logManager) : base("InternalAPI", typeof(ProjectService).Assembly, typeof(Swagger2Service).Assembly)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
            _innerLogger = logManager.GetLogger();
        }

        public override void OnEndRequest()
        {
            var notificationSender = TryResolve<INotificationSender>();
            // Only the sending runs on the thread pool, so the response is not held back by it.
            // The sender is resolved beforehand, on the request thread.
            Task.Run(() =>
            {
                notificationSender.SendQueuedNotifications();
            });

            base.OnEndRequest();
        }

        public override void Configure(Container container)
        {
            JsConfig.PropertyConvention = JsonPropertyConvention.Lenient;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;

            // The adapter is set before any registration, so later TryResolve calls can be
            // answered by the outer scope-aware container.
            container.Adapter = new OuterContainerAdapter(_scopeSupportProvider);

            // Both the logger and the log factory are request-scoped and combine the injected
            // logger with the database log manager.
            container.Register<ILog>(c => new LoggerAdapter(_innerLogger, TryResolve<IDbLogManager>(), new DebugLogger(GetType()))).ReusedWithin(ReuseScope.Request);
            container.Register<ILogFactory>(c => new LoggerFactoryAdapter(_logManager, TryResolve<IGlobalSettingsProvider>(), TryResolve<IDbLogManager>())).ReusedWithin(ReuseScope.Request);
            // The global factory is the single instance resolved here. ProcessRequest takes its
            // logger from this factory.
            LogManager.LogFactory = TryResolve<ILogFactory>();

            SetErrorHandling(container);

            // A service that returns null with status 200 gets 204 No Content instead of an empty
            // 200 body.
            ResponseFilters.Add((req, res, obj) =>
            {
                if (obj == null && res.StatusCode == 200)
                {
                    res.StatusCode = 204;
                    res.StatusDescription = "No Content";
                }
            });

            // Errors with status 500 or higher are logged as Error and the rest as Debug. The
            // client receives a JSON ErrorResponse with a single ErrorReport carrying the message
            // and status code, and the response is then closed.
            ExceptionHandler = (req, res, name, exception) =>
            {
                var log = TryResolve<ILog>();
                if (exception.ToStatusCode() >= 500)
                {
                    log.Error(exception.Message, exception);
                }
                else
                {
                    log.Debug(exception.Message, exception);
                }

                var errorResponse = new ErrorResponse
                {
                    errors = new List<ErrorReport>()
                    {
                        {
                            new ErrorReport(){message = exception.Message, code = exception.ToStatusCode()}
                        }
                    }
                };
                res.StatusCode = exception.ToStatusCode();
                res.ContentType = "application/json";
                res.Write(errorResponse.ToJson());
                res.Close();
            };

            // No null check is made on this provider, so it must be registered; it controls the
            // cookie SameSite mode and the invalidation tasks below.
            var globalSettingsProvider = TryResolve<IGlobalSettingsProvider>();
            IServiceStackHttpHandler globalHtmlErrorHandler = null;
            globalHtmlErrorHandler = new RazorErrorHandler("Error");

            // HTML 404 and 403 responses are served by dedicated handlers, and other HTML errors
            // go to the Razor "Error" view.
            var handlers = new Dictionary<HttpStatusCode, IServiceStackHttpHandler>
            {
                {HttpStatusCode.NotFound, new NotFoundHttpHandler()},
                {HttpStatusCode.Forbidden, new ForbiddenHttpHandler()} 
            };

            SetConfig(new EndpointHostConfig
            {
                AllowRouteContentTypeExtensions = false,
                EnableFeatures = Feature.Metadata | Feature.RequestInfo | Feature.Json | Feature.Html | Feature.CustomFormat | Feature.Markdown | Feature.Razor,
                MetadataVisibility = EndpointAttributes.Localhost | EndpointAttributes.InSecure | EndpointAttributes.HttpGet,
                CustomHttpHandlers = handlers,
                GlobalHtmlErrorHttpHandler = globalHtmlErrorHandler,
                DefaultContentType = ContentType.Json,
                MapExceptionToStatusCode =
                {
                    { typeof (AccessDeniedException), (int) HttpStatusCode.Forbidden },
                    { typeof (NotFoundException), (int) HttpStatusCode.NotFound },
                    { typeof (DirectoryNotFoundException), (int) HttpStatusCode.NotFound },
                    { typeof (UserLoginException), (int) HttpStatusCode.Unauthorized },
                    { typeof (AuthenticationException), (int) HttpStatusCode.Unauthorized },
                    { typeof (ArgumentException), (int) HttpStatusCode.BadRequest }
                },
                OnlySendSessionCookiesSecurely = true,
                CookiesSameSiteMode = (globalSettingsProvider.SessionCookiesSameSiteMode != CookiesSameSiteMode.NoneSet)
                    ? globalSettingsProvider.SessionCookiesSameSiteMode.ToString()
                    : string.Empty
            });

            // Removing the predefined routes leaves only explicitly declared routes reachable.
            Plugins.RemoveAll(x => x is ServiceStack.PredefinedRoutesFeature);
            Plugins.Add(new SwaggerFeature());

            // Each new session is a ZalnetiaAuthSession, which ProcessRequest relies on when it
            // casts the session. The providers are listed in this order, and "~/login" is passed
            // as the login page.
            Plugins.Add(new AuthFeature(() => new ZalnetiaAuthSession(),
                new ServiceStack.ServiceInterface.Auth.IAuthProvider[]
                {
                    new ZalnetiaCredentialsAuthProvider(),
                    new SsoTokenAuthProvider(),
                    new ApiKeyAuthProvider(),
                    new RestoreActiveSessionFromDbProvider(),
                    new RestoreIdlePermanentSessionProvider()
                },
                "~/login")
            {
                // The authentication service is exposed at /auth and at /auth/{provider}.
                ServiceRoutes = new Dictionary<Type, string[]>
                {
                    { typeof (ServiceStack.ServiceInterface.Auth.AuthService), new[]{"/auth", "/auth/{provider}"} }
                }
            });

            // ApiRunner resolves these validators through TryResolve<IValidator<T>>.
            container.RegisterValidators(typeof(IDtoValidator).Assembly);
            
            RequestFilters.Add(ProcessRequest);

            // The two invalidation tasks start only when the setting is on. PersonLoginsTask
            // always starts if it is registered.
            if (globalSettingsProvider.UseInvalidationTasks)
            {
                TryResolve<CacheInvalidationTask>()?.Start();
                TryResolve<PreferencesInvalidationTask>()?.Start();
            }

            TryResolve<PersonLoginsTask>()?.Start();

            var razorFormat = new RazorFormat();
            razorFormat.Register(this);
            Plugins.Add(razorFormat);
        }

        /// <summary>
        /// Every handler is keyed on object, so it applies to all request types. ValidationError
        /// and JiraServiceException get their own formatters, and any other exception type falls
        /// through to ApiRunner's default 400 response.
        /// </summary>
        public override IServiceRunner<TRequest> CreateServiceRunner<TRequest>(ActionContext actionContext)
        {
            var ex = new ApiRunner<TRequest>(this, actionContext);
            ex.AddHandler<ValidationError, object>(ExceptionHandlers.ValidationErrorHandler);
            ex.AddHandler<NotFoundException, object>(ExceptionHandlers.DefaultHandler);
            ex.AddHandler<AuthenticationException, object>(ExceptionHandlers.DefaultHandler);
            ex.AddHandler<DirectoryNotFoundException, object>(ExceptionHandlers.DefaultHandler);
            ex.AddHandler<AccessDeniedException, object>(ExceptionHandlers.DefaultHandler);
            ex.AddHandler<ArgumentException, object>(ExceptionHandlers.DefaultHandler);
            ex.AddHandler<JiraServiceException, object>(ExceptionHandlers.JiraServiceErrorHandler);
            return ex;
        }


        /// <summary>
        /// Set error handling, returns json error response for all exceptions	 
        /// </summary>
        private void SetErrorHandling(Container container)
        {
            // The error code is the status code as text; for example, a NotFoundException gives
            // "404".
            ServiceExceptionHandler = (req, request, exception) =>
            {
                var log = TryResolve<ILog>();
                if (exception.ToStatusCode() >= 500)
                {
                    log.Error(exception.Message, exception);
                }
                else
                {
                    log.Debug(exception.Message, exception);
                }

                return new ServiceStack.ServiceInterface.ServiceModel.ErrorResponse
                {
                    ResponseStatus = new ServiceStack.ServiceInterface.ServiceModel.ResponseStatus
                    {
                        ErrorCode = exception.ToStatusCode().ToString(),
                        Message = exception.Message
                    }
                };
            };
        }

        private void ProcessRequest(IHttpRequest httpRequest, IHttpResponse httpResponse, object requestDto)
        {
            var log = LogManager.LogFactory.GetLogger();
            log.Debug($"New request {httpRequest.OperationName} {httpRequest.HttpMethod} {httpRequest.RawUrl}");

            // The Auth request body is never logged because it carries credentials. The stream is
            // rewound first because deserialization has already read it to the end.
            if (httpRequest.InputStream.Length > 0 && !(requestDto is ServiceStack.ServiceInterface.Auth.Auth))
            {
                httpRequest.InputStream.Seek(0, SeekOrigin.Begin);
                using (var reader = new StreamReader(httpRequest.InputStream))
                {
                    var content = reader.ReadToEnd();
                    log.Debug($"Request stream: {content}");
                }
            }

            // These request types skip authentication entirely, including documentation,
            // resources, Swagger, the login request itself and anything marked INoAuthDto.
            if (requestDto is Resources) return;
            if (requestDto is ResourceRequest) return;
            if (requestDto is Swagger2Request) return;
            if (requestDto is ServiceStack.ServiceInterface.Auth.Auth) return;
            if (requestDto is INoAuthDto) return;
            // Basic-auth requests return right after the authentication attempt, whatever its
            // outcome, so they never reach the session handling below.
            if (requestDto is IBasicAuthDto)
            {
                new HttpBasicAuthenticator().TryAuthenticate(httpRequest, string.Empty, null);
                return;
            }
            // Runs the standard authentication check before the session is read.
            new AuthenticateAttribute().Execute(httpRequest, httpResponse, requestDto);
            var session = httpRequest.GetSession(false) as ZalnetiaAuthSession;

            if (session != null && session.IsAuthenticated && session.RequestContext != null)
            {
                // Both flags act once: each is cleared and saved, so its effect applies only on
                // the first request after a restore or an IP change.
                if (session.SessionRestored)
                {
                    session.SessionRestored = false;
                    session.IsDepartmentSelected = true;
                    httpRequest.SaveSession(session);
                }
                if (session.IpAddressUpdated)
                {
                    session.IpAddressUpdated = false;
                    httpRequest.SaveSession(session);
                }
                // Services read the request-scoped context, so it is filled only for an
                // authenticated session that has a request context.
                TryResolve<ILorbevelRequestContext>().CopyFrom(session.RequestContext);
            }
        }
    }
}
