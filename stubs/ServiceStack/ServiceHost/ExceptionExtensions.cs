// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.Common.Web;
using ServiceStack.ServiceClient.Web;

namespace ServiceStack.ServiceHost
{
	/// <summary>HTTP status of an exception, as the hosts answer it.</summary>
	public static class ExceptionExtensions
	{
		private static Dictionary<Type, int> mapExceptionToStatusCode = new Dictionary<Type, int>();

		/// <summary>Exception type → status, set from the host's EndpointHostConfig.MapExceptionToStatusCode.</summary>
		public static Dictionary<Type, int> MapExceptionToStatusCode
		{
			get { return mapExceptionToStatusCode; }
			set { mapExceptionToStatusCode = value ?? new Dictionary<Type, int>(); }
		}

		/// <summary>
		/// The mapped status of the exception's type (or a base type); otherwise HttpError's own
		/// status; 400 for argument and serialization errors, 401 for AuthenticationException,
		/// 403 for UnauthorizedAccessException, 405 for not implemented/supported; else 500.
		/// </summary>
		public static int ToStatusCode(this Exception ex)
		{
			if (ex == null)
				return 500;

			for (var type = ex.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				int mapped;
				if (mapExceptionToStatusCode.TryGetValue(type, out mapped))
					return mapped;
			}

			var httpError = ex as HttpError;
			if (httpError != null)
				return (int)httpError.StatusCode;
			var webServiceException = ex as WebServiceException;
			if (webServiceException != null && webServiceException.StatusCode > 0)
				return webServiceException.StatusCode;
			if (ex is AuthenticationException)
				return 401;
			if (ex is UnauthorizedAccessException)
				return 403;
			if (ex is NotImplementedException || ex is NotSupportedException)
				return 405;
			if (ex is ArgumentException || ex is SerializationException || ex is FormatException)
				return 400;
			return 500;
		}
	}
}
