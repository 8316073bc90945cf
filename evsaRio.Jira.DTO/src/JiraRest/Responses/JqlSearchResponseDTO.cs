namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// One page of a JQL search.
	/// </summary>
	public class JqlSearchResponseDTO
	{
		public int startAt { get; set; }
		public int maxResults { get; set; }
		public int total { get; set; }
		public List<IssueDTO> issues { get; set; }
	}
}
