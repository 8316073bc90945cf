/*
 * One lead as read back from a lookup: numeric id, email, first and last name, nullable recent and
 * lifetime usage counts, and the trial activation date as text.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class ResponseGetLeads
    {
        public int id { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int? QAComplete_Recent_Usage__c { get; set; }
        public int? QAComplete_Lifetime_Usage__c { get; set; }
        public string QAComplete_Trial_Activation_Date__c { get; set; }
    }
}
