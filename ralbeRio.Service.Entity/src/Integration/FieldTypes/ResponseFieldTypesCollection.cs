/*
 * Wraps the field-type entries as the typed reply of FieldTypesGetRequest, pairing shared
 * collection metadata with the Results list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.FieldTypes
{
    [DataContract]
    [Api]
    public class ResponseFieldTypesCollection : IResponseDto
    {
        [DataMember( Name = "Metadata", IsRequired = true )]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// IsRequired matters to data contract serialization: under DataContractSerializer, a
        /// payload missing Results fails to deserialize.
        /// </summary>
        [DataMember( Name = "Results", IsRequired = true )]
        [Description( "An array of field's types" )]
        public List<FieldTypesResponse> Results { set; get; }
    }
}
