/*
 * Contract for four processing steps, each with a processAll flag that defaults to false.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public interface IUsageStatistics
	{
		void ProcessMissedLeads(bool processAll = false);

		void ProcessTrialActivations(bool processAll = false);

		void ProcessLifetimeUsages(bool processAll = false);

		void ProcessRecentUsages(bool processAll = false);
	}
}
