/*
 * Request DTO that fetches one project mapping by its connection id and returns it as
 * InstancesByIdProjectMappingByIdResponse.
 */
#region

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping
{
    [DataContract]
    [Api]
    [Route("/integration/instances/projectmapping/{Id}", "GET", Summary = "Returns the project mapping of the specified connection id", Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance")]
    public class InstancesByIdProjectMappingByIdGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesByIdProjectMappingByIdResponse>
    {
        #region Properties

        /// <summary>
        /// The route puts the literal projectmapping segment before {Id}. This path is therefore
        /// distinct from /integration/instances/{Id}/projectmapping, where Id is an instance id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the connection", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        #endregion
    }
}
