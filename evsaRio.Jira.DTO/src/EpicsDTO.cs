/*
 * One page of epics, shaped like the board page except Total is int? instead of long?.
 */
using System.Collections.Generic;

namespace evsaRio.Jira.DTO
{
    public class EpicsDTO
    {
        public long? StartAt { get; set; }
        public int? MaxResults { get; set; }
        public int? Total { get; set; }
        public bool? IsLast { get; set; }
        public List<EpicDTO> Values { get; set; }
    }
}
