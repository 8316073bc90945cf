/*
 * Generic response envelope: request id, success flag, a typed result list and any errors.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class Response<T>: IResponse<T>
    {
        public string requestId { get; set; }
        public bool success { get; set; }
        public List<T> result { get; set; }
        public List<ResponseErrorReason> errors { get; set; }
    }
}
