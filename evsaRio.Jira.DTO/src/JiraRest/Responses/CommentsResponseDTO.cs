namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// One page of an issue's comments.
	/// </summary>
	public class CommentsResponseDTO
	{
		public int startAt { get; set; }
		public int maxResults { get; set; }
		public int total { get; set; }
		public List<CommentDTO> comments { get; set; }
	}
}
