/*
 * Request DTO for PUT /integration/instances/{Id}/checkexistingfieldmapping. It checks a stored
 * field mapping named by an internal and external project and entity pair. Only Id is declared as
 * a route parameter. The other four members carry Description rather than ApiMember, so they
 * travel in the request body. The answer is InstancesByIdCheckFieldMappingResponse, the same type
 * the updated-mapping check returns.
 */
#region

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}/checkexistingfieldmapping", "PUT", Summary = "Checks previously created field mapping", Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance.")]
    public class InstancesByIdCheckExistingFieldMappingPutRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesByIdCheckFieldMappingResponse>
    {
        /// <summary>
        /// This is an int, so it reads 0 when the body leaves it out, while the external project id
        /// is a string and reads null.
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
        /// Declared after the body members but bound from the route path.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
