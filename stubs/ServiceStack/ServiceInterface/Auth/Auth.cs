// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Auth, written from the callers.
using System;
using System.Runtime.Serialization;
using ServiceStack.ServiceInterface.ServiceModel;

namespace ServiceStack.ServiceInterface.Auth
{
	/// <summary>Request of the /auth service; the fork adds DeptId, ApiKey, Token, LogoutAnotherMachine and SecurityAdminLogoutUserId.</summary>
	[DataContract]
	public class Auth
	{
		[DataMember(Order = 1)] public string provider { get; set; }
		[DataMember(Order = 2)] public string State { get; set; }
		[DataMember(Order = 3)] public string oauth_token { get; set; }
		[DataMember(Order = 4)] public string oauth_verifier { get; set; }
		[DataMember(Order = 5)] public string UserName { get; set; }
		[DataMember(Order = 6)] public string Password { get; set; }
		[DataMember(Order = 7)] public bool? RememberMe { get; set; }
		[DataMember(Order = 8)] public string Continue { get; set; }
		[DataMember(Order = 9)] public string nonce { get; set; }
		[DataMember(Order = 10)] public string uri { get; set; }
		[DataMember(Order = 11)] public string response { get; set; }
		[DataMember(Order = 12)] public string qop { get; set; }
		[DataMember(Order = 13)] public string nc { get; set; }
		[DataMember(Order = 14)] public string cnonce { get; set; }

		/// <summary>Department to sign in to; 0 when none is given (the user's primary department is taken).</summary>
		[DataMember(Order = 15)] public int DeptId { get; set; }

		/// <summary>API key of the caller (api-key provider).</summary>
		[DataMember(Order = 16)] public Guid ApiKey { get; set; }

		/// <summary>One-time token (single-sign-on provider).</summary>
		[DataMember(Order = 17)] public string Token { get; set; }

		/// <summary>Ends the user's session on another machine when the login limit is reached.</summary>
		[DataMember(Order = 18)] public bool LogoutAnotherMachine { get; set; }

		/// <summary>User whose session a security administrator ends.</summary>
		[DataMember(Order = 19)] public int SecurityAdminLogoutUserId { get; set; }
	}

	/// <summary>Response of the /auth service.</summary>
	[DataContract]
	public class AuthResponse
	{
		public AuthResponse()
		{
			ResponseStatus = new ResponseStatus();
		}

		[DataMember(Order = 1)] public string SessionId { get; set; }
		[DataMember(Order = 2)] public string UserName { get; set; }
		[DataMember(Order = 3)] public string ReferrerUrl { get; set; }
		[DataMember(Order = 4)] public ResponseStatus ResponseStatus { get; set; }
	}
}
