/*
 * GET request for the fields of one entity type in a project, answered with
 * ResponseEntitiesFieldsCollection. Entity comes from the path and ProjectId from the query
 * string, so a call looks like /integration/entities/{Entity}/fields?ProjectId=5.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    [Route(
    "/integration/entities/{Entity}/fields",
    "GET",
    Summary = "Returns a list of fields of the specified entity",
    Notes = "The authenticating user must have the Read privilege for the entity (Defects, Tests and so on).")]
    public class EntityFieldsGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseEntitiesFieldsCollection>
    {
        [DataMember(Name = "Entity", IsRequired = true)]
        [ApiMember(Name = "Entity", Description = "The entity code of the item whose fields you want to get", ParameterType = "path", IsRequired = true)]
        public string Entity { get; set; }

        /// <summary>
        /// ProjectId is not a placeholder in the route template, which is why its ApiMember says
        /// query rather than path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", ParameterType = "query", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
