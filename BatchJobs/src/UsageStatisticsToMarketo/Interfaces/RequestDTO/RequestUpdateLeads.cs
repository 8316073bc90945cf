/*
 * Body for a bulk lead write: the action, the lookup field, async and partition options, and each
 * lead as a name-to-value dictionary.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.RequestDTO
{
    public class RequestUpdateLeads
    {
        public string action { get; set; }
        public string lookupField { get; set; }
        public bool asyncProcessing { get; set; }
        public string partitionName { get; set; }
        public Dictionary<string, object>[] input { get; set; }
    }
}
