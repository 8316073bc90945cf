/*
 * Request body for triggering a campaign: an input object that holds the target lead ids and a
 * list of name/value tokens, nested as input.leads and input.tokens.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.RequestDTO
{
    public class RequestCampaign
    {
        public RequestCampaignInputData input { get; set; }
    }

    public class RequestCampaignInputData
    {
        public List<RequestCampaignLead> leads { get; set; }
        public List<RequestCampaignToken> tokens { get; set; }
    }

    public class RequestCampaignLead
    {
        public int id { get; set; }
    }

    public class RequestCampaignToken
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
