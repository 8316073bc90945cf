/*
 * Request DTO for PUT /integration/instances/{Id}/projectmapping, which sends ProjectMappingItem
 * entries for one instance. IReturnVoid means typed clients expect no response body.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}/projectmapping", "PUT", Summary = "Updates the fields of an project mapping", Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance")]
    public class InstancesByIdProjectMappingPutRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturnVoid
    {
        /// <summary>
        /// Each item pairs an internal and an external project with its entity mappings. If the
        /// body omits this member, the list stays null.
        /// </summary>
        [DataMember(Name = "Items")]
        [System.ComponentModel.Description("An array of project mapping items")]
        public List<ProjectMappingItem> Items { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
