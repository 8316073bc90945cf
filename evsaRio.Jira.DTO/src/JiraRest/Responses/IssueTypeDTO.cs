namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Issue type as embedded in an issue's fields.
	/// </summary>
	public class IssueTypeDTO
	{
		public string Self { get; set; }
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string IconUrl { get; set; }
		public bool Subtask { get; set; }
	}
}
