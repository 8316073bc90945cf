/*
 * Same envelope as Response<T> but without the result list: request id, success flag and errors.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class ResponseBase : IResponseBase
    {
        public string requestId { get; set; }
        public bool success { get; set; }
        public List<ResponseErrorReason> errors { get; set; }
    }
}
