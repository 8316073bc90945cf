namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Issue priority; written as { id } when an issue is saved.
	/// </summary>
	public class PriorityDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public string iconUrl { get; set; }
	}
}
