/*
 * Request DTO that lists the fields of one entity type within an integration instance and project.
 * It is answered with ResponseEntitiesFieldsCollection.
 */
#region

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Integration.Entities;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Entities
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}/entities/{Entity}/fields", "GET", Summary = "Returns a list of fields of the specified instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the entity (Defects, Tests and so on).")]
    public class InstancesByIdEntityFieldsGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseEntitiesFieldsCollection>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// Second route placeholder. A call to /integration/instances/{guid}/entities/X/fields
        /// binds Entity to "X" and Id to the guid, and Project is taken from the query string.
        /// </summary>
        [DataMember(Name = "Entity", IsRequired = true)]
        [ApiMember(Name = "Entity", Description = "The entity code of the instance whose fields you want to get", ParameterType = "path", IsRequired = true)]
        public string Entity { get; set; }

        /// <summary>
        /// This member is not in the route template, so it must be sent as a query parameter.
        /// </summary>
        [DataMember(Name = "Project", IsRequired = true)]
        [ApiMember(Name = "Project", Description = "The project to which the instance belongs", ParameterType = "query", IsRequired = true)]
        public string Project { get; set; }
    }
}
