/*
 * Chooses how CreateOrUpdateLeads treats leads: create, update, or either.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public enum LeadAction
	{
		Create,
		Update,
		CreateOrUpdate,
	}
}
