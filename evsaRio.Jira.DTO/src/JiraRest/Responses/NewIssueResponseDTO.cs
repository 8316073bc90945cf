namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Answer to an issue creation: the new issue's id, key and URL.
	/// </summary>
	public class NewIssueResponseDTO
	{
		public string Id { get; set; }
		public string Key { get; set; }
		public string Self { get; set; }
	}
}
