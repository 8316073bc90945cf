/*
 * Request DTO that lists the entities of one integration instance within a project. It is answered
 * with ResponseEntitiesCollection from the Integration.Entities namespace.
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
    [Route("/integration/instances/{Id}/entities", "GET", Summary = "Returns a list of entities of the specified instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance")]
    public class InstancesByIdEntitiesGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseEntitiesCollection>
    {
        /// <summary>
        /// Bound from the {Id} route segment. For example, GET
        /// /integration/instances/{guid}/entities?Project=P fills Id from the path and Project from
        /// the query string.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// The route template has no placeholder for this member, so it comes from the query
        /// string, and the contract marks it required.
        /// </summary>
        [DataMember(Name = "Project", IsRequired = true)]
        [ApiMember(Name = "Project", Description = "The project to which the instance belongs", ParameterType = "query", IsRequired = true)]
        public string Project { get; set; }
    }
}
