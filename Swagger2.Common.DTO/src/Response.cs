/*
 * Describes one response as a description, a body Schema, headers and examples, or as a $ref
 * string. GetResponseTypeName takes the last '/' segment of Schema.Ref.
 */
using System.Runtime.Serialization;

namespace Swagger2.Common.DTO
{
    [DataContract]
    public class Response
    {
        [DataMember(Name = "$ref")]
        public string Ref { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public Schema Schema { get; set; }

        [DataMember]
        public Headers Headers { get; set; }

        [DataMember]
        public Examples Examples { get; set; }
    }
}
