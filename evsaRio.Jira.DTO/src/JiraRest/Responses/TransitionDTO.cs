namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Workflow transition available on an issue; to is the status it leads to.
	/// </summary>
	public class TransitionDTO
	{
		public string id { get; set; }
		public string name { get; set; }
		public StatusDTO to { get; set; }
	}
}
