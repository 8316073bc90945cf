/*
 * Mutable data carrier for a changed item, without behavior; unset properties stay null, zero or
 * false.
 */
namespace zenteRix.Models
{
    public class ItemChangedRequest
    {
        public string Id { get; set; }

        /// <summary>
        /// Named ProjId, unlike ProjectId in the response and subscription types, so a by-name
        /// mapping would not pair them.
        /// </summary>
        public int ProjId { get; set; }

        public string EntityCode { get; set; }

        public string SenderToken { get; set; }

        public string EventType { get; set; }

        public string ActionId { get; set; }

        public bool IsSequential { get; set; }

        public bool NoCache { get; set; }
    }
}
