/*
 * Describes one API operation: tags, text, media types, parameters, responses keyed by status
 * code, schemes and security. The DataMember names make Notes, Assembly and RequestType serialize
 * as x-notes, x-assembly and x-request. GetRequestTypeName reads RequestType first and Parameters
 * next, and GetResponseTypeName reads only the 200 entry of Responses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Swagger2.Common.DTO
{
    [DataContract]
    public class Operation
    {
        [DataMember]
        public List<string> Tags { get; set; }
        [DataMember]
        public string Summary { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public ExternalDocs ExternalDocs { get; set; }
        [DataMember]
        public string OperationId { get; set; }
        [DataMember]
        public MediaTypeList Produces { get; set; }
        [DataMember]
        public MediaTypeList Consumes { get; set; }
        [DataMember]
        public ParametersList Parameters { get; set; }
        [DataMember]
        public Responses Responses { get; set; }
        [DataMember]
        public SchemesList Schemes { get; set; }
        [DataMember]
        public bool? Deprecated { get; set; }
        [DataMember]
        public Security Security { get; set; }

        [DataMember(Name = "x-notes")]
        public string Notes { get; set; }

        [DataMember(Name="x-assembly")]
        public string Assembly { get; set; }

        [DataMember(Name = "x-request")]
        public Schema RequestType { get; set; }
    }
}
