/*
 * Runs each request through request conversion and validation before the service executes, and
 * turns exceptions thrown by the service into HTTP results. OnBeforeExecute first passes the
 * request to an IUnicodeConverter from the host container, if one is registered, and then checks
 * it with any registered IValidator<T>. A failed validation is thrown before the base pipeline
 * runs. HandleException looks through the handlers added with AddHandler: first an exact match on
 * exception type and request type, then a match registered with object as the request type, and
 * otherwise the default handler with status 400.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Entity.Common;
using ServiceStack.Common.Web;
using ServiceStack.FluentValidation;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.WebHost.Endpoints;

namespace ralbeRio.Host
{
    /// <summary>
    /// Runner, which handling custom exceptions	 
    /// </summary>
    public class ApiRunner<T> : ServiceRunner<T>
    {
        public ApiRunner(IAppHost appHost, ActionContext actionContext) : base(appHost, actionContext)
        {
            _handlers = new List<HandlerStorageItem>();
        }

        public override void OnBeforeExecute(IRequestContext requestContext, T request)
        {
            var appHost = GetAppHost();
            var container = appHost?.Config.ServiceManager.Container;
            if (container != null)
            {
                var unicodeConverter = container.Resolve<IUnicodeConverter>();
                // Encoding runs before validation, so the validator sees the converted request.
                unicodeConverter?.Encode(request);
            }

            var validator = AppHost.TryResolve<IValidator<T>>();
            if (validator != null)
            {
                if (validator.CanValidateInstancesOfType(typeof(T)))
                {
                    var validationResult = validator.Validate(request);
                    if (!validationResult.IsValid)
                    {
                        // Throwing here stops the service from running, and the resulting
                        // exception reaches HandleException.
                        throw validationResult.ToException();
                    }
                }
            }

            base.OnBeforeExecute(requestContext, request);
        }

        public override object HandleException(IRequestContext requestContext, T request, Exception ex)
        {
            // Matching uses exact type equality, so a subclass of a registered exception does not
            // match; for example, ArgumentNullException misses a handler added for
            // ArgumentException.
            var hdl = _handlers.FirstOrDefault(hsi => hsi.ExceptionType == ex.GetType() && hsi.RequestType == request.GetType());

            if (hdl != null && hdl.Handler != null)
            {
                return new HttpResult
                {
                    Response = hdl.Handler(ex, TryResolve<ILog>()),
                    StatusCode = (System.Net.HttpStatusCode)ex.ToStatusCode()
                };
            }
            //object request
            hdl = _handlers.FirstOrDefault(hsi => hsi.ExceptionType == ex.GetType() && hsi.RequestType == typeof(object));

            if (hdl != null && hdl.Handler != null)
            {
                return new HttpResult
                {
                    Response = hdl.Handler(ex, TryResolve<ILog>()),
                    StatusCode = (System.Net.HttpStatusCode)ex.ToStatusCode()
                };
            }

            // Any unmatched exception is answered with 400, whatever its own status code would be.
            return new HttpResult
            {
                Response = ExceptionHandlers.DefaultHandler(ex, TryResolve<ILog>()),
                StatusCode = System.Net.HttpStatusCode.BadRequest
            };
        }

        /// <summary>
        /// Entries are only appended and never deduplicated, so when two registrations match, the
        /// one added first wins.
        /// </summary>
        public void AddHandler<TException, TRequest>(Func<Exception, ILog, ErrorResponse> handler)
            where TException : Exception
        {
            _handlers.Add(new HandlerStorageItem
            {
                ExceptionType = typeof(TException),
                RequestType = typeof(TRequest),
                Handler = handler
            });
        }

        private readonly List<HandlerStorageItem> _handlers;

        private class HandlerStorageItem
        {
            public Type ExceptionType { get; set; }
            public Type RequestType { get; set; }
            public Func<Exception, ILog, ErrorResponse> Handler { get; set; }
        }
    }
}
