/*
 * Carries only a project id, which stays zero when unset.
 */
namespace zenteRix.Models
{
    public class SubscriptionRequest
    {
        public int ProjectId { get; set; }
    }
}
