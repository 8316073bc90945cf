/*
 * Access token with its expiry and scope, returned by MarketoConnectionFactory.GetAccessToken.
 */
using System;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
    public class MarketoAccessToken
    {
        public string AccessToken { get; set; }
        public DateTime TokenExpire { get; set; }
        public string Scope { get; set; }
    }
}
