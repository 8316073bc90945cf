using System.Collections.Generic;

namespace welnoVo.Webhooks.DTO.Models
{
    /// <summary>
    /// One page of work logs: startAt plus the count of worklogs gives the next page start, e.g. 0
    /// + 20 = 20 while that is below total.
    /// </summary>
    public class WorkLogField
    {
        /* field : required */
        /* default 0*/
        public int? startAt { get; set; }
        /* default 20 */
        public int? maxResults { get; set; }
        /* calculated */
        public int? total { get; set; }
        /* N native timetrace object */
        public List<WorkLog> worklogs { get; set; }
    }
}
