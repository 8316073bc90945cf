/*
 * One page of boards, where nullable StartAt, MaxResults, Total and IsLast describe where Values
 * sits.
 */
using System.Collections.Generic;

namespace evsaRio.Jira.DTO
{
    public class BoardsDTO
    {
        public long? StartAt { get; set; }
        public int? MaxResults { get; set; }
        public long? Total { get; set; }
        public bool? IsLast { get; set; }
        public List<BoardDTO> Values { get; set; }
    }
}
