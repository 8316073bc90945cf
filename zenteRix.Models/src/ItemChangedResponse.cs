/*
 * Mutable data carrier with the same fields as the request, but named ProjectId in place of
 * ProjId; it holds no logic.
 */
namespace zenteRix.Models
{
    public class ItemChangedResponse
    {
        public string Id { get; set; }

        public int ProjectId { get; set; }

        public string EntityCode { get; set; }

        public string EventType { get; set; }


        public string SenderToken { get; set; }

        public string ActionId { get; set; }

        public bool IsSequential { get; set; }

        public bool NoCache { get; set; }

    }
}
