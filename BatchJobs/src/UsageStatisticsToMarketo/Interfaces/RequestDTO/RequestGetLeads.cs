/*
 * Lead lookup query: the filter type, filter values and requested fields, each a single string.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.RequestDTO
{
    public class RequestGetLeads
    {
        public string filterType { get; set; }
        public string filterValues { get; set; }
        public string fields { get; set; }
    }
}
