// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Auth, written from the callers.
using System;
using System.Collections.Generic;

namespace ServiceStack.ServiceInterface.Auth
{
	/// <summary>A user session kept in the cache under the session id; the fork adds SessionTimeout, SessionRestored and SsoDeptId.</summary>
	public interface IAuthSession
	{
		string ReferrerUrl { get; set; }
		string Id { get; set; }
		string UserAuthId { get; set; }
		string UserAuthName { get; set; }
		string UserName { get; set; }
		string DisplayName { get; set; }
		string Email { get; set; }
		List<IOAuthTokens> ProviderOAuthAccess { get; set; }
		DateTime CreatedAt { get; set; }
		DateTime LastModified { get; set; }
		List<string> Roles { get; set; }
		List<string> Permissions { get; set; }
		bool IsAuthenticated { get; set; }
		string Sequence { get; set; }

		/// <summary>Idle minutes before the session expires; null for the default.</summary>
		int? SessionTimeout { get; set; }

		/// <summary>Set when the session was rebuilt from a stored login instead of a fresh sign-in.</summary>
		bool SessionRestored { get; set; }

		/// <summary>Department chosen by a single-sign-on login.</summary>
		int? SsoDeptId { get; set; }

		bool HasRole(string role);
		bool HasPermission(string permission);
		bool IsAuthorized(string provider);

		void OnRegistered(IServiceBase registrationService);
		void OnAuthenticated(IServiceBase authService, IAuthSession session, IOAuthTokens tokens, Dictionary<string, string> authInfo);
		void OnLogout(IServiceBase authService);
	}
}
