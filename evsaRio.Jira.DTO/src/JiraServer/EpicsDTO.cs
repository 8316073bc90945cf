/*
 * A page of epics with nullable paging fields; unlike in BoardsDTO, Total is an int here.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
	using System.Collections.Generic;

	public class EpicsDTO
	{
		public long? StartAt { get; set; }
		public int? MaxResults { get; set; }
		public int? Total { get; set; }
		public bool? IsLast { get; set; }
		public List<EpicDTO> Values { get; set; }

	}
}
