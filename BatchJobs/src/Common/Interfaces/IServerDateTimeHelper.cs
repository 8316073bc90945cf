/*
 * Contract that returns a DateTime from a single GetDate call, so callers can swap the date
 * source.
 */
using System;

namespace BatchJobs.Common.Interfaces
{
	public interface IServerDateTimeHelper
	{
		DateTime GetDate();
	}
}
