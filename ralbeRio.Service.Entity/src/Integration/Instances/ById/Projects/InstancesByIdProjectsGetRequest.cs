/*
 * Request DTO for GET /integration/instances/{Id}/projects, which lists the projects of one
 * instance as ResponseInstancesByIdProjectsCollection.
 */
#region

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Projects
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}/projects", "GET", Summary = "Returns a list of projects of the specified instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance.")]
    public class InstancesByIdProjectsGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseInstancesByIdProjectsCollection>
    {
        #region Properties

        /// <summary>
        /// The only input, taken from the route path; the request carries no project or paging
        /// filter.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        #endregion
    }
}
