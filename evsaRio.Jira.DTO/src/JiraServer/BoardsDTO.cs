/*
 * A page of boards. The nullable paging fields can be null when the reply omits them, and Values
 * holds the boards.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
	using System.Collections.Generic;

	public class BoardsDTO
	{
		public long? StartAt { get; set; }
		public int? MaxResults { get; set; }
		public long? Total { get; set; }
		public bool? IsLast { get; set; }
		public List<BoardDTO> Values { get; set; }
	}
}
