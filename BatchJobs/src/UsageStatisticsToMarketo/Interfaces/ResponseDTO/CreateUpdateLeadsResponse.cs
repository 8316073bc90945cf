/*
 * Per-lead result of a create or update: the lead id, a status string and any reasons.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class CreateUpdateLeadsResponse
    {
        public int id { get; set; }
        public string status { get; set; }
        public List<ResponseErrorReason> reasons { get; set; }
    }
}
