/*
 * Extends Data with required, allow-empty and schema members, and a non-nullable Greedy flag
 * serialized as x-greedy that defaults to false.
 */
using System.Runtime.Serialization;

namespace Swagger2.Common.DTO
{
    [DataContract]
    public class Parameter : Data
    {
        [DataMember]
        public bool? Required { get; set; }
        [DataMember]
        public bool? AllowEmptyValue { get; set; }
        [DataMember]
        public Schema Schema { get; set; }

        [DataMember(Name="x-greedy")]
        public bool Greedy { get; set; }
    }
}
