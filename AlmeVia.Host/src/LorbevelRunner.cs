/*
 * Runs one request type. Before execution it validates the DTO with any IValidator<T> registered
 * in AppHost. Afterwards it turns exceptions into an HttpResult whose body comes from the handlers
 * that AppHost adds through AddHandler.
 */
using AlmeVia.Service.Entity.Common;
using ServiceStack.Common.Web;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ServiceStack.FluentValidation;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.WebHost.Endpoints;

namespace AlmeVia.Host
{
    #region helper classes

    public class LorbevelRunner<T> : ServiceRunner<T>
    {
        private readonly List<HandlerStorageItem> _handlers;

        public LorbevelRunner(IAppHost appHost, ActionContext actionContext)
            : base(appHost, actionContext)
        {
            this._handlers = new List<HandlerStorageItem>();
        }

        public override void OnBeforeExecute(IRequestContext requestContext, T request)
        {
            // If no validator is registered, the request is not validated. An invalid result
            // throws a ValidationError, which then flows into HandleException.
            var validator = AppHost.TryResolve<IValidator<T>>();
            if (validator != null && validator.CanValidateInstancesOfType(typeof(T)))
            {
                var result = validator.Validate(request);
                if (!result.IsValid)
                {
                    throw result.ToException();
                }
            }
            base.OnBeforeExecute(requestContext, request);
        }

        /// <summary>
        /// Matching requires the exact runtime type, so a subclass of a registered exception type
        /// is not matched. A handler for the specific request type is tried first, then one
        /// registered for object. With no match, the report carries code 0 while the HTTP status
        /// still comes from ToStatusCode.
        /// </summary>
        public override object HandleException(IRequestContext requestContext, T request, Exception ex)
        {
            var item = _handlers.FirstOrDefault(hsi => hsi.ExceptionType == ex.GetType() && hsi.RequestType == request.GetType());
            if (item != null && item.Handler != null)
            {
                return new HttpResult()
                {
                    Response = item.Handler(ex, TryResolve<ILog>()),
                    StatusCode = (HttpStatusCode) ex.ToStatusCode()
                };
            }
            else
            {
                item = _handlers.FirstOrDefault(hsi => hsi.ExceptionType == ex.GetType() && hsi.RequestType == typeof(object));
                if (item != null && item.Handler != null)
                {
                    return new HttpResult()
                    {
                        Response = item.Handler(ex, TryResolve<ILog>()),
                        StatusCode = (HttpStatusCode)ex.ToStatusCode()
                    };
                }
            }

            var errors = new List<ErrorReport>();
            errors.Add(new ErrorReport {message = ex.Message, code = 0});

            return new HttpResult()
            {
                Response = new ErrorResponse
                {
                    errors = errors.ToArray()
                },
                StatusCode = (HttpStatusCode)ex.ToStatusCode()
            };
        }

        /// <summary>
        /// Handlers are appended to a list. Because lookup uses FirstOrDefault, the first handler
        /// registered for a given type pair wins.
        /// </summary>
        public void AddHandler<TException, TRequest>(Func<Exception, ILog, ErrorResponse> handler) where TException : Exception
        {
            this._handlers.Add(new HandlerStorageItem
            {
                ExceptionType = typeof(TException),
                RequestType = typeof(TRequest),
                Handler = handler
            });
        }

        private class HandlerStorageItem
        {
            public Type ExceptionType { get; set; }

            public Type RequestType { get; set; }

            public Func<Exception, ILog, ErrorResponse> Handler { get; set; }
        }
    }
    #endregion
}
