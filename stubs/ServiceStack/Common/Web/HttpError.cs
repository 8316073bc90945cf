// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Web, written from the callers.
using System;
using System.Net;

namespace ServiceStack.Common.Web
{
	/// <summary>An exception that carries the HTTP status to answer with.</summary>
	public class HttpError : Exception
	{
		public HttpError(HttpStatusCode statusCode, string errorMessage)
			: this(statusCode, statusCode.ToString(), errorMessage)
		{
		}

		public HttpError(HttpStatusCode statusCode, string errorCode, string errorMessage)
			: base(errorMessage ?? errorCode)
		{
			StatusCode = statusCode;
			ErrorCode = errorCode;
		}

		public HttpStatusCode StatusCode { get; set; }

		public string ErrorCode { get; set; }

		public static Exception Unauthorized(string message)
		{
			return new HttpError(HttpStatusCode.Unauthorized, message);
		}

		public static Exception NotFound(string message)
		{
			return new HttpError(HttpStatusCode.NotFound, message);
		}

		public static Exception Forbidden(string message)
		{
			return new HttpError(HttpStatusCode.Forbidden, message);
		}
	}
}
