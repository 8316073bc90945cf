/*
 * Describes one field type in the list returned by the field-types request; the data contract
 * serializes only Name, under that same member name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.FieldTypes
{
    [DataContract]
    [Api]
    public class FieldTypesResponse : IResponseDto
    {
        [DataMember( Name = "Name" )]
        [Description( "The name of the field's type" )]
        public string Name { get; set; }
    }
}
