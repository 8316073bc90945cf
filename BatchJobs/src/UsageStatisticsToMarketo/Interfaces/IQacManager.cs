/*
 * Contract that reads leads: trial activations or usage within a start and end period, or leads
 * without a period.
 */
using System;
using System.Collections.Generic;

using ZALNETIA.Common.Domain;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public interface IQacManager
	{
		IEnumerable<Lead> GetTrialActivationsByPeriod(DateTime start, DateTime end);

		IEnumerable<Lead> GetUsageByPeriod(DateTime start, DateTime end);

		IEnumerable<Lead> GetLeads();
	}
}
