namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Issue resolution; written as { id } when an issue is saved.
	/// </summary>
	public class ResolutionDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public string description { get; set; }
	}
}
