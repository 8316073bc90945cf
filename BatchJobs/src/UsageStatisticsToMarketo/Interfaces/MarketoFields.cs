/*
 * Constant Marketo lead field names: the standard Email field plus the trial activation date,
 * lifetime usage and recent usage fields.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public static class MarketoFields
	{
		public const string EmailField = "Email";
		public const string TrialActivationField = "QAComplete_Trial_Activation_Date__c";
		public const string LifetimeUsageField = "QAComplete_Lifetime_Usage__c";
		public const string RecentUsageField = "QAComplete_Recent_Usage__c";
	}
}
