/*
 * One page of sprints, with the same nullable paging fields as the epic page and int Total.
 */
using System.Collections.Generic;

namespace evsaRio.Jira.DTO
{
    public class SprintsDTO
    {
        public long? StartAt { get; set; }
        public int? MaxResults { get; set; }
        public int? Total { get; set; }
        public bool? IsLast { get; set; }
        public List<SprintDTO> Values { get; set; }
    }
}
