// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Auth, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ServiceStack.ServiceInterface.Auth
{
	/// <summary>Default session type; the product's sessions derive from it.</summary>
	[DataContract]
	public class AuthUserSession : IAuthSession
	{
		public AuthUserSession()
		{
			ProviderOAuthAccess = new List<IOAuthTokens>();
			Roles = new List<string>();
			Permissions = new List<string>();
			CreatedAt = DateTime.UtcNow;
			LastModified = CreatedAt;
		}

		[DataMember(Order = 1)] public string ReferrerUrl { get; set; }
		[DataMember(Order = 2)] public string Id { get; set; }
		[DataMember(Order = 3)] public string UserAuthId { get; set; }
		[DataMember(Order = 4)] public string UserAuthName { get; set; }
		[DataMember(Order = 5)] public string UserName { get; set; }
		[DataMember(Order = 6)] public string DisplayName { get; set; }
		[DataMember(Order = 7)] public string FirstName { get; set; }
		[DataMember(Order = 8)] public string LastName { get; set; }
		[DataMember(Order = 9)] public string Email { get; set; }
		[DataMember(Order = 10)] public DateTime CreatedAt { get; set; }
		[DataMember(Order = 11)] public DateTime LastModified { get; set; }
		[DataMember(Order = 12)] public List<string> Roles { get; set; }
		[DataMember(Order = 13)] public List<string> Permissions { get; set; }
		[DataMember(Order = 14)] public bool IsAuthenticated { get; set; }
		[DataMember(Order = 15)] public string Sequence { get; set; }
		[DataMember(Order = 16)] public List<IOAuthTokens> ProviderOAuthAccess { get; set; }
		[DataMember(Order = 17)] public int? SessionTimeout { get; set; }
		[DataMember(Order = 18)] public bool SessionRestored { get; set; }
		/// <summary>
		/// SsoDeptId is not a property of ServiceStack's AuthUserSession.
		/// </summary>
		[DataMember(Order = 19)] public int? SsoDeptId { get; set; }

		public virtual bool IsAuthorized(string provider)
		{
			var tokens = ProviderOAuthAccess == null
				? null
				: ProviderOAuthAccess.FirstOrDefault(x => x != null && x.Provider == provider);
			// Decides from the tokens stored for the provider alone: a non-empty access token or
			// secret gives true, and with no tokens the IsAuthenticated flag decides.
			// ServiceStack's own session instead passes the tokens to the registered provider for
			// it to judge.
			return tokens != null ? !string.IsNullOrEmpty(tokens.AccessTokenSecret) || !string.IsNullOrEmpty(tokens.AccessToken) : IsAuthenticated;
		}

		public virtual bool HasPermission(string permission)
		{
			return Permissions != null && Permissions.Contains(permission);
		}

		public virtual bool HasRole(string role)
		{
			return Roles != null && Roles.Contains(role);
		}

		public virtual void OnRegistered(IServiceBase registrationService)
		{
		}

		/// <summary>Hook run after a provider authenticated the session; nothing by default.</summary>
		public virtual void OnAuthenticated(IServiceBase authService, IAuthSession session, IOAuthTokens tokens, Dictionary<string, string> authInfo)
		{
		}

		/// <summary>Hook run when the session logs out; nothing by default.</summary>
		public virtual void OnLogout(IServiceBase authService)
		{
		}
	}
}
