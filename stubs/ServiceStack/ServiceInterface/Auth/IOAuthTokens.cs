// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Auth, written from the callers.
using System;
using System.Collections.Generic;

namespace ServiceStack.ServiceInterface.Auth
{
	/// <summary>Tokens and profile data that an auth provider obtained for a session.</summary>
	public interface IOAuthTokens
	{
		string Provider { get; set; }
		string UserId { get; set; }
		string UserName { get; set; }
		string DisplayName { get; set; }
		string Email { get; set; }
		string AccessToken { get; set; }
		string AccessTokenSecret { get; set; }
		string RequestToken { get; set; }
		string RequestTokenSecret { get; set; }
		DateTime? RefreshTokenExpiry { get; set; }
		Dictionary<string, string> Items { get; set; }
	}

	/// <summary>Plain holder of IOAuthTokens.</summary>
	public class OAuthTokens : IOAuthTokens
	{
		public OAuthTokens()
		{
			Items = new Dictionary<string, string>();
		}

		public string Provider { get; set; }
		public string UserId { get; set; }
		public string UserName { get; set; }
		public string DisplayName { get; set; }
		public string Email { get; set; }
		public string AccessToken { get; set; }
		public string AccessTokenSecret { get; set; }
		public string RequestToken { get; set; }
		public string RequestTokenSecret { get; set; }
		public DateTime? RefreshTokenExpiry { get; set; }
		public Dictionary<string, string> Items { get; set; }
	}
}
