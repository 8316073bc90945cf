// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceClient.Web, written from the callers.
using System;

namespace ServiceStack.ServiceClient.Web
{
	/// <summary>The caller is not (or not validly) authenticated; the hosts answer it with 401.</summary>
	public class AuthenticationException : Exception
	{
		public AuthenticationException()
		{
		}

		public AuthenticationException(string message)
			: base(message)
		{
		}

		public AuthenticationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
