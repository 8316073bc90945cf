/*
 * A numeric code and a message that describe one error or reason.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class ResponseErrorReason
    {
        public int code { get; set; }
        public string message { get; set; }
    }
}
