/*
 * Name and value pair for a test, ordered by Seq, with its own integer Id, unlike Token.
 */
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
    public class TestToken : IEntity, IIdentifiableEntity<int>
    {
        public int Id { get; set; }
        public string TokenName { get; set; }
        public int Seq { get; set; }
        public int TestId { get; set; }

        public string TokenValue { get; set; }
    }
}
