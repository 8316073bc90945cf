/*
 * One lead record to write, keyed by Email, with nullable usage counts and the trial activation
 * date held as text.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.RequestDTO
{
    public class RequestLeadRecord
    {
        public string Email { get; set; }
        public int? QAComplete_Recent_Usage__c { get; set; }
        public int? QAComplete_Lifetime_Usage__c { get; set; }
        public string QAComplete_Trial_Activation_Date__c { get; set; }
    }
}
