/*
 * Common Marketo REST response fields; the lowercase property names mirror the JSON keys
 * requestId, success and errors.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
	public interface IResponseBase
	{
		string requestId { get; set; }

		bool success { get; set; }

		List<ResponseErrorReason> errors { get; set; }
	}
}
