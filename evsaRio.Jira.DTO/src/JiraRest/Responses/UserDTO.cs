namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Jira user as the REST API returns it. Cloud sends accountId and often no email address.
	/// </summary>
	public class UserDTO
	{
		public string self { get; set; }
		public string key { get; set; }
		public string accountId { get; set; }
		public string accountType { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public string emailaddress { get; set; }
		public string displayname { get; set; }
		public bool active { get; set; }
		public string timezone { get; set; }
		public string locale { get; set; }
	}
}
