/*
 * Request DTO that lists the project mappings of an instance and is answered with
 * ResponseInstancesByIdProjectMappingCollection. It shares its path with the PUT request and
 * differs only by verb.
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
    [Route("/integration/instances/{Id}/projectmapping", "GET", Summary = "Returns a list of project mapping of the specified instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance")]
    public class InstancesByIdProjectMappingGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseInstancesByIdProjectMappingCollection>
    {
        #region Properties

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// Optional query filter; an absent value and an explicit 0 arrive alike as 0.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [ApiMember(Name = "InternalProjectId", Description = "The unique identifier of the internal project", ParameterType = "query")]
        public int InternalProjectId { get; set; }

        /// <summary>
        /// Optional query filter that stays null when not sent.
        /// </summary>
        [DataMember(Name = "ExternalProjectId")]
        [ApiMember(Name = "ExternalProjectId", Description = "The unique identifier of the external project", ParameterType = "query")]
        public string ExternalProjectId { get; set; }

        #endregion
    }
}
