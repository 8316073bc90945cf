/*
 * Contract that writes lead data to Marketo: trial activations, lifetime usage (set or
 * incremented), recent usage, and missed leads.
 */
using System.Collections.Generic;

using ZALNETIA.Common.Domain;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public interface IMarketoManager
	{
		void UpdateTrialActivations(IEnumerable<Lead> leads);

		void UpdateLifetimeUsage(IEnumerable<Lead> leads);

		void IncrementLifetimeUsage(IEnumerable<Lead> leads);

		void UpdateRecentUsage(IEnumerable<Lead> leads);

		void AddMissedLeads(IEnumerable<Lead> leads);
	}
}
