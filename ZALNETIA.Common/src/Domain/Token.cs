/*
 * Same fields as TestToken minus Id, and it does not implement IIdentifiableEntity.
 */
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
    public class Token : IEntity
    {
        public string TokenName { get; set; }
        public int Seq { get; set; }
        public int TestId { get; set; }

        public string TokenValue { get; set; }
    }
}
