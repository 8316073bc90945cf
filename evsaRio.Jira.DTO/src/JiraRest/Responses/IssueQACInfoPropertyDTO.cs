namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Issue property that stores the linked item id; value is the stored text.
	/// </summary>
	public class IssueQACInfoPropertyDTO
	{
		public string key { get; set; }
		public string value { get; set; }
	}
}
