/*
 * Request DTO for PUT /integration/instances/{Id}/checkupdatedfieldmapping, which checks the
 * fields of a field mapping. It carries the same project and entity identifiers as the
 * existing-mapping check, and its FieldMapping list is the only member that sets it apart. Both
 * checks return InstancesByIdCheckFieldMappingResponse, so callers handle their results the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}/checkupdatedfieldmapping", "PUT", Summary = "Checks updated fields of a field mapping", Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance.")]
    public class InstancesByIdCheckUpdatedFieldMappingPutRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesByIdCheckFieldMappingResponse>
    {
        /// <summary>
        /// This is an int, so it defaults to 0 when the body omits it.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [System.ComponentModel.Description("The unique identifier of the internal project")]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [System.ComponentModel.Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "InternalEntityId")]
        [System.ComponentModel.Description("The unique identifier of the internal entity")]
        public string InternalEntityId { get; set; }

        [DataMember(Name = "ExternalEntityId")]
        [System.ComponentModel.Description("The unique identifier of the external entity")]
        public string ExternalEntityId { get; set; }

        /// <summary>
        /// A List of FieldMappingEntity items with no initializer, so if the body omits this member
        /// it deserializes as null rather than as an empty list.
        /// </summary>
        [DataMember(Name = "FieldMapping")]
        [System.ComponentModel.Description("An array of mapping")]
        public List<FieldMappingEntity> FieldMapping { get; set; }


        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
