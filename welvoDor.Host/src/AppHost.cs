/*
 * Hosts the service's SOAP endpoints on a long-running HTTP listener and sets up everything a
 * request passes through. Configure connects the container to the injected scope provider and sets
 * SOAP names and exception-to-status mappings. It also adds the SOAP routing plugin, registers
 * request validators and installs a handler that turns exceptions into SOAP faults.
 * CreateServiceRunner swaps in SoapServiceRunner, so validators registered here run before each
 * service executes.
 */
using Funq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Service.Entity.Validation.Common.Interfaces;
using welvoDor.Service.Services;
using ServiceStack.Common.Web;
using ServiceStack.Configuration;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.WebHost.Endpoints;
using System;
using System.IO;
using System.Net;

namespace welvoDor.Host
{
    public class AppHost : AppHostHttpListenerLongRunningBase
    {
        readonly IScopeSupportProvider _scopeSupportProvider;
        /// <summary>
        /// The assembly holding DefectService is the one scanned for services.
        /// </summary>
        public AppHost(IScopeSupportProvider scopeSupportProvider) : base("QAC SOAP", typeof(DefectService).Assembly)
        {
            _scopeSupportProvider = scopeSupportProvider;
        }
        public override void Configure(Container container)
        {
            // Set before anything is resolved, so that later lookups, such as the log manager in
            // the exception handler, can be served through the injected scope provider.
            container.Adapter = new OuterContainerAdapter(_scopeSupportProvider);
            // The exception types mapped here to 4xx codes also appear in the Client fault list in
            // MessageFaultGenerator, so status code and fault code agree.
            SetConfig(new EndpointHostConfig
            {
                WsdlServiceNamespace = "http://www.vendor.example/",
                WsdlSoapActionNamespace = "http://www.vendor.example/",
                SoapServiceName = "ServiceSoap",
                MapExceptionToStatusCode =
                {
                    { typeof(ZALNETIA.Common.Exceptions.AccessDeniedException), 403 },
                    { typeof(ZALNETIA.Common.Exceptions.NotFoundException), 404 },
                    { typeof(DirectoryNotFoundException), 404 },
                    { typeof(ZALNETIA.Common.Exceptions.UserLoginException), 401 },
                    { typeof(ServiceStack.ServiceClient.Web.AuthenticationException), 401 },
                    { typeof(ArgumentException), 400 },
                    { typeof(ZALNETIA.Common.Exceptions.ConditionException), 400 } },
                EnableFeatures = Feature.Metadata | Feature.RequestInfo | Feature.Soap | Feature.Html
            });
            Plugins.Add(new SoapRoutesFeature());
            // Validators from the IDtoValidator assembly are what SoapServiceRunner later resolves
            // as IValidator<T>.
            container.RegisterValidators(typeof(IDtoValidator).Assembly);
            // The log manager is resolved on each fault, and the fault's operation name is the
            // request DTO's type name.
            ServiceExceptionHandler = (req, request, exception) => new HttpResult
            {
                Response = MessageFaultGenerator.CreateMessageFault(exception, container.TryResolve<IDbLogManager>(), request.GetType().Name),
                StatusCode = (HttpStatusCode)exception.ToStatusCode()
            };
        }
        public override IServiceRunner<TRequest> CreateServiceRunner<TRequest>(ActionContext actionContext) =>
            new SoapServiceRunner<TRequest>(this, actionContext);
    }
}
