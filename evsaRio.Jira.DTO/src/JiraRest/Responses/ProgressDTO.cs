namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Time-tracking progress of an issue.
	/// </summary>
	public class ProgressDTO
	{
		public long progress { get; set; }
		public long total { get; set; }
		public double percent { get; set; }
	}
}
