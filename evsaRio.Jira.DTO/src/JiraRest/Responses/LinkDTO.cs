namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Issue link as embedded in an issue's fields.
	/// </summary>
	public class LinkDTO
	{
		public string self { get; set; }
		public string id { get; set; }
	}
}
