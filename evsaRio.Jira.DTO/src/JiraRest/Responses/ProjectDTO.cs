namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Project as embedded in an issue's fields.
	/// </summary>
	public class ProjectDTO
	{
		public string Self { get; set; }
		public string Id { get; set; }
		public string Key { get; set; }
		public string Name { get; set; }
	}
}
