/*
 * Request DTO that asks for a check of all field mappings of one instance. The instance is
 * identified only by the path Id, and the answer is InstancesByIdCheckAllFieldMappingsResponse.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}/checkallfieldmappings", "GET", Summary = "Checks all field mappings for the instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance.")]
    public class InstancesByIdCheckAllFieldMappingsGetRequest: IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesByIdCheckAllFieldMappingsResponse>
    {
        /// <summary>
        /// Filled from the {Id} segment of the checkallfieldmappings route; the request carries no
        /// other input.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
