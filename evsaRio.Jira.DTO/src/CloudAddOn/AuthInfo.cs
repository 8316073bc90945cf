namespace evsaRio.Jira.DTO.CloudAddOn
{
    /// <summary>
    /// Add-on registration data.
    /// </summary>
    public class AuthInfo
	{
		// used to identify the addon to jira
		public string PluginKey { get; set; }

		// this is passed from the addon to qac so we can validate the message using a JWT with this token on the Jira side
		public string SharedSecret { get; set; }

		/// <summary>
		/// No other shown code uses this value.
		/// </summary>
		public string OAuthClientId { get; set; }

	}
}
