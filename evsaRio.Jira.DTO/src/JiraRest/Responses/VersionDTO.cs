namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Project version (affects or fix version); written as { id } when an issue is saved.
	/// </summary>
	public class VersionDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
	}
}
