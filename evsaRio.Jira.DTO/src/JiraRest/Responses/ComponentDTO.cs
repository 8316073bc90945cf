namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Project component; written as { id } when an issue is saved.
	/// </summary>
	public class ComponentDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
	}
}
