/*
 * Generic response shape that adds a typed result list to the base response fields.
 */
using System.Collections.Generic;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
	public interface IResponse<T> : IResponseBase
	{
		List<T> result { get; set; }
	}
}
