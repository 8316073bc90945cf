/*
 * Sets up the self-hosted web service that answers the service requests. The constructor stores
 * the settings and loggers and creates a SimpleInjector container. Configure then sets global JSON
 * rules and bootstraps that container. It also makes Funq resolve through the container, maps
 * exception types to HTTP codes and installs authentication filters, plugins and validators. It
 * registers the database-backed logger last, and the error handlers later fetch it as ILog. Each
 * request type gets a LorbevelRunner with ordered exception handlers. Errors from services go to
 * HandleErrors, while errors raised elsewhere in the pipeline go to HandleUncaughtErrors, which
 * writes a JSON error body itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ServiceStack.Api.Swagger;
using ServiceStack.Common;
using ServiceStack.Common.Web;
using ServiceStack.Configuration;
using ServiceStack.FluentValidation;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.Text;
using ServiceStack.Validation;
using ServiceStack.WebHost.Endpoints;
using SimpleInjector;
using AlmeVia.Api.Swagger;
using AlmeVia.AutomationService;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.AutomationService.Validation.V2.TestRun;
using AlmeVia.Host.Security.BasicAuthenticator;
using AlmeVia.Service;
using AlmeVia.Service.Bootstrapper;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Validation.Defect;
using AlmeVia.Service.Services.V1;
using AlmeVia.TrialSignup.Service;
using JsConfig = ServiceStack.Text.JsConfig;

namespace AlmeVia.Host
{
    public class AppHost : AppHostHttpListenerLongRunningBase
    {
        private readonly ILog[] _loggers;
        private ILog _logger;
        private readonly Container _siContainer;

        public IGlobalSettingsProvider SettingsProvider { get; private set; }

        /// <summary>
        /// The three assemblies passed to the base are where the host finds its services. The
        /// loggers array may be empty and is handed on to LorbevelDbLogger in Configure.
        /// </summary>
        public AppHost(string serviceName, IGlobalSettingsProvider settingsProvider, params ILog[] loggers)
            : base(serviceName, typeof(DefectService).Assembly, typeof(TestHostService).Assembly, typeof(Swagger2.Export.Service.Swagger2Service).Assembly)
        {
            SettingsProvider = settingsProvider;

            _loggers = loggers;

            _siContainer = new Container();
            // Concrete types can be resolved without an explicit registration, and the container
            // is not verified when an instance is first requested.
            _siContainer.Options.ResolveUnregisteredConcreteTypes = true;
            _siContainer.Options.EnableAutoVerification = false;
        }

        public override void Configure(Funq.Container container)
        {
            // These JsConfig settings are process-wide and affect every serialization. Output uses
            // lowercase_underscore names, input property names are matched leniently and dates use
            // ISO 8601.
            JsConfig.EmitLowercaseUnderscoreNames = true;
            JsConfig.PropertyConvention = JsonPropertyConvention.Lenient;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;
            // The lifestyle is set before any registration, and the info provider is registered
            // before Init runs.
            NewBootstrapper.SetLifestyle(_siContainer);
            _siContainer.RegisterSingleton<Swagger2.Export.Contracts.IInfoProvider, AssemblyInfoProvider>();
            NewBootstrapper.Init(_siContainer, SettingsProvider);

            // Funq lookups fall through to SimpleInjector through this adapter.
            // NewBootstrapper.Init must therefore already have made IScopeSupportProvider
            // resolvable.
            container.Adapter = new OuterContainerAdapter(_siContainer.GetInstance<IScopeSupportProvider>());

            // ServiceExceptionHandler receives exceptions thrown while a service runs.
            // ExceptionHandler receives exceptions raised elsewhere in the request pipeline.
            ServiceExceptionHandler = HandleErrors;
            ExceptionHandler = HandleUncaughtErrors;

            // JSON is the default content type and CSV is the only feature disabled. The
            // exception-to-code map here lines up with the codes that HandleErrors and the runner
            // report. For example, a NotFoundException gives 404, which DefaultHandler then logs
            // at Debug rather than Error.
            SetConfig(new EndpointHostConfig
            {
                DefaultContentType = ContentType.Json,
                MapExceptionToStatusCode =
                {
                    { typeof(AccessDeniedException), 403 },
                    { typeof(NotFoundException), 404 },
                    { typeof(DirectoryNotFoundException), 404 },
                    { typeof(UserLoginException), 401 },
                    { typeof(ArgumentException), 400 }
                },
                EnableFeatures = Feature.All.Remove(Feature.Csv)
            });

            ConfigureAuth();
            Plugins.Add(new SwaggerFeature());
            Plugins.Add(new TrialSignupFeature());

            // Validators from these assemblies are what LorbevelRunner.OnBeforeExecute resolves as
            // IValidator<T>.
            container.RegisterValidators(typeof(IDtoValidator).Assembly, typeof(RequestAllRunsValidatorV2).Assembly, typeof(RequestDefectsAllValidator).Assembly, typeof(TrialSignup.Service.Validation.RequestTrialSignupPostValidator).Assembly);

            // Funq resolutions get the same settings instance that the SimpleInjector side
            // received.
            container.Register<IGlobalSettingsProvider>(SettingsProvider);
            Service.Bootstrapper.Bootstrapper.Init(container);

            // The method group container.Resolve is passed as a factory, so IDbLogManager is
            // resolved on each database write rather than now. The logger is registered under its
            // static type ILog, which is what TryResolve<ILog> finds.
            _logger = new LorbevelDbLogger(SettingsProvider, container.Resolve<ZALNETIA.Core.Contracts.Manager.IDbLogManager>, _loggers);
            container.Register(_logger);
        }

        /// <summary>
        /// The two filters run in the order they are added. The first applies
        /// HttpBasicAuthenticator to every request. The second applies only to DTOs implementing
        /// ITestHostSpecificDto whose basic-auth user name parses as an int equal to HostId. For
        /// example, user "42" with HostId 42 adds HostIdBasicAuthenticator, while user "admin"
        /// skips it.
        /// </summary>
        private void ConfigureAuth()
        {
            // Configure HTTP BASIC authentication
            RequestFilters.Add((req, res, requestDto) =>
            {
                var basicAuthenticator = new HttpBasicAuthenticator();
                basicAuthenticator.TryAuthenticate(req, "Ralnerex");
            });

            RequestFilters.Add((req, res, requestDto) =>
            {
                var testHostSpecificDto = requestDto as ITestHostSpecificDto;
                var credentials = req.GetBasicAuthUserAndPassword();
                if (credentials.HasValue && testHostSpecificDto != null)
                {
                    if (int.TryParse(credentials.Value.Key, out int id) && id == testHostSpecificDto.HostId)
                    {
                        var basicAuthenticator = new HostIdBasicAuthenticator();
                        basicAuthenticator.TryAuthenticate(req, "Ralnerex");
                    }
                }
            });
        }

        /// <summary>
        /// Handlers match on the exact exception type. The trial-signup handler is tried before the
        /// generic object handler, so a ValidationError on RequestTrialSignupPost uses its own body
        /// format and every other ValidationError uses the shared one.
        /// </summary>
        public override IServiceRunner<TRequest> CreateServiceRunner<TRequest>(ActionContext actionContext)
        {
            var runner = new LorbevelRunner<TRequest>(this, actionContext);
            runner.AddHandler<ValidationError, TrialSignup.Service.Entity.RequestTrialSignupPost>(TrialSignup.Service.Validation.ValidationErrorHandler.Handler);
            runner.AddHandler<ValidationError, object>(ExceptionHandlers.ValidationErrorHandler);
            runner.AddHandler<NotFoundException, object>(ExceptionHandlers.DefaultHandler);
            runner.AddHandler<DirectoryNotFoundException, object>(ExceptionHandlers.DefaultHandler);
            runner.AddHandler<AccessDeniedException, object>(ExceptionHandlers.DefaultHandler);
            runner.AddHandler<ArgumentException, object>(ExceptionHandlers.DefaultHandler);
            return runner;
        }

        /// <summary>
        /// Disposes the SimpleInjector container before the base host.
        /// </summary>
        public void Dispose()
        {
            _siContainer?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Logs the request at Debug, then delegates to DefaultHandler. DefaultHandler chooses
        /// Error or Debug level from the status code and returns a single-report ErrorResponse.
        /// </summary>
        private object HandleErrors(IHttpRequest req, object dto, Exception ex)
        {
            var debugString = string.Format("Error handling {0} : {1}", req.GetType().FullName, JsonSerializer.SerializeToString(req));

            var log = TryResolve<ILog>();
            log.Debug(debugString);

            return ExceptionHandlers.DefaultHandler(ex, log);
        }

        /// <summary>
        /// Writes the response directly instead of returning a DTO, and closes it after writing.
        /// </summary>
        private void HandleUncaughtErrors(IHttpRequest req, IHttpResponse res, string op, Exception ex)
        {
            var debugString = string.Format("Error handling request '{0}': '{1} {2}'. Exception: '{3}'", op, req.HttpMethod, req.AbsoluteUri, ex.ToString());

            var log = TryResolve<ILog>();
            log.Debug(debugString);

            var error = ExceptionHandlers.DefaultHandler(ex, log);

            // The status and content type are set before the body is written. If no error report
            // exists, the status code is left unchanged.
            var errorReport = error.errors.FirstOrDefault();
            if (errorReport != null)
            {
                res.StatusCode = errorReport.code;
                res.StatusDescription = errorReport.message;
            }
            res.ContentType = "application/json";
            res.Write(error.ToJson());
            res.Close();
        }
    }
}
