namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Watcher count of an issue.
	/// </summary>
	public class WatchesDTO
	{
		public string self { get; set; }
		public long watchcount { get; set; }
		public bool isWatching { get; set; }
	}
}
