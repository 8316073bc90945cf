namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Workflow that a project uses for one issue type.
	/// </summary>
	public class ProjectIssueTypeWorkflowDTO
	{
		public string name { get; set; }
		public string displayName { get; set; }
	}
}
