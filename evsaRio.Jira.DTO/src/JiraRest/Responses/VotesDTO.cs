namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Vote count of an issue.
	/// </summary>
	public class VotesDTO
	{
		public string self { get; set; }
		public long votes { get; set; }
		public bool hasVoted { get; set; }
	}
}
