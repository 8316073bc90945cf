// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using ServiceStack.Common.Web;
using ServiceStack.Logging;
using ServiceStack.ServiceInterface.ServiceModel;
using ServiceStack.Validation;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceHost
{
	/// <summary>One service action: the request DTO type, the verb and the service method that serves it.</summary>
	public class ActionContext
	{
		public const string AnyAction = "ANY";

		/// <summary>"{VERB} {RequestType.FullName}".</summary>
		public string Id { get; set; }

		public Type RequestType { get; set; }

		public Type ServiceType { get; set; }

		/// <summary>Calls the action on a service instance with the request DTO.</summary>
		public Func<object, object, object> ServiceAction { get; set; }

		/// <summary>Filter attributes on the service class and the action method (run by the runner).</summary>
		public IHasRequestFilter[] RequestFilters { get; set; }

		public IHasResponseFilter[] ResponseFilters { get; set; }

		public static string Key(string verb, Type requestType)
		{
			return verb.ToUpperInvariant() + " " + requestType.FullName;
		}
	}

	/// <summary>Runs a service action.</summary>
	public interface IServiceRunner
	{
		object Process(IRequestContext requestContext, object instance, object request);
	}

	/// <summary>Runs a service action for requests of type TRequest.</summary>
	public interface IServiceRunner<TRequest> : IServiceRunner
	{
		object Process(IRequestContext requestContext, object instance, TRequest request);
	}

	/// <summary>
	/// Runs one service action: OnBeforeExecute, the action's filter attributes, the action,
	/// OnAfterExecute; an exception goes to HandleException, whose answer becomes the response.
	/// Hosts override CreateServiceRunner to return a subclass.
	/// </summary>
	public class ServiceRunner<TRequest> : IServiceRunner<TRequest>
	{
		protected static readonly ILog Log = LogManager.GetLogger(typeof(ServiceRunner<>));

		protected readonly IAppHost AppHost;
		protected readonly ActionContext ActionContext;

		public ServiceRunner(IAppHost appHost, ActionContext actionContext)
		{
			AppHost = appHost;
			ActionContext = actionContext;
		}

		public IAppHost GetAppHost()
		{
			return AppHost ?? EndpointHost.AppHost;
		}

		public T TryResolve<T>()
		{
			var appHost = GetAppHost();
			return appHost == null ? default(T) : appHost.TryResolve<T>();
		}

		/// <summary>Runs before the action (the hosts validate here).</summary>
		public virtual void OnBeforeExecute(IRequestContext requestContext, TRequest request)
		{
		}

		/// <summary>Runs after the action; its answer is the response.</summary>
		public virtual object OnAfterExecute(IRequestContext requestContext, object response)
		{
			return response;
		}

		public virtual object Execute(IRequestContext requestContext, object instance, TRequest request)
		{
			var httpReq = requestContext == null ? null : requestContext.Get<IHttpRequest>();
			var httpRes = requestContext == null ? null : requestContext.Get<IHttpResponse>();
			try
			{
				OnBeforeExecute(requestContext, request);

				if (ActionContext.RequestFilters != null)
				{
					foreach (var filter in ActionContext.RequestFilters.OrderBy(x => x.Priority))
					{
						filter.Copy().RequestFilter(httpReq, httpRes, request);
						if (httpRes != null && httpRes.IsClosed)
							return null;
					}
				}

				var response = OnAfterExecute(requestContext, ActionContext.ServiceAction(instance, request));

				if (ActionContext.ResponseFilters != null)
				{
					foreach (var filter in ActionContext.ResponseFilters.OrderBy(x => x.Priority))
					{
						filter.Copy().ResponseFilter(httpReq, httpRes, response);
						if (httpRes != null && httpRes.IsClosed)
							return null;
					}
				}

				return response;
			}
			catch (Exception ex)
			{
				var result = HandleException(requestContext, request, ex);
				if (result == null)
					throw;
				return result;
			}
		}

		/// <summary>
		/// The host's ServiceExceptionHandler answer (an answer that is not an IHttpResult gets the
		/// exception's status), else an ErrorResponse with the exception's status.
		/// </summary>
		public virtual object HandleException(IRequestContext requestContext, TRequest request, Exception ex)
		{
			var appHost = GetAppHost();
			var httpReq = requestContext == null ? null : requestContext.Get<IHttpRequest>();
			if (appHost != null && appHost.ServiceExceptionHandler != null)
			{
				var handled = appHost.ServiceExceptionHandler(httpReq, request, ex);
				if (handled == null || handled is IHttpResult)
					return handled;
				return new HttpResult(handled) { StatusCode = (HttpStatusCode)ex.ToStatusCode() };
			}

			if (Log != null)
				Log.Error("ServiceBase<TRequest>::Service Exception", ex);
			return new HttpResult(CreateErrorResponse(ex)) { StatusCode = (HttpStatusCode)ex.ToStatusCode() };
		}

		/// <summary>ErrorResponse with the exception's status text, message and field errors.</summary>
		public static ErrorResponse CreateErrorResponse(Exception ex)
		{
			var status = new ResponseStatus
			{
				ErrorCode = ex is HttpError ? ((HttpError)ex).ErrorCode : ex.GetType().Name,
				Message = ex.Message,
			};
			var validationError = ex as ValidationError;
			if (validationError != null && validationError.Violations != null)
			{
				status.Errors = validationError.Violations.Select(v => new ResponseError
				{
					ErrorCode = v.ErrorCode,
					FieldName = v.FieldName,
					Message = v.ErrorMessage
				}).ToList();
			}
			if (EndpointHost.Config != null && EndpointHost.Config.DebugMode)
				status.StackTrace = ex.ToString();
			return new ErrorResponse { ResponseStatus = status };
		}

		public object Process(IRequestContext requestContext, object instance, TRequest request)
		{
			return Execute(requestContext, instance, request);
		}

		public object Process(IRequestContext requestContext, object instance, object request)
		{
			return Execute(requestContext, instance, (TRequest)request);
		}
	}
}
