/*
 * Error and its description, read from a failed token request.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class ErrorResponse
    {
        public string Error { get; set; }
        public string ErrorDescription { get; set; }
    }
}
