/*
 * Groups the operations of one path, with one nullable Operation property per HTTP method, plus a
 * $ref and shared parameters. The seven property names match Constants.OperationNames, so they can
 * be read by name through GetPropertyValue.
 */
using System.Runtime.Serialization;

namespace Swagger2.Common.DTO
{
    [DataContract]
    public class PathItem
    {
        [DataMember(Name = "$ref")]
        public string Ref { get; set; }

        [DataMember]
        public Operation Get { get; set; }

        [DataMember]
        public Operation Put { get; set; }

        [DataMember]
        public Operation Post { get; set; }

        [DataMember]
        public Operation Delete { get; set; }

        [DataMember]
        public Operation Options { get; set; }

        [DataMember]
        public Operation Head { get; set; }

        [DataMember]
        public Operation Patch { get; set; }

        [DataMember]
        public ParametersList Parameters { get; set; }
    }
}
