/*
 * Request DTO that reads integration logs through GET /integration/instances/{ConnectId}/logs and
 * is answered with ResponseInstancesByIdLogsCollection. Apart from the path value, all inputs are
 * optional query parameters.
 */
#region

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Logs
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{ConnectId}/logs", "GET", Summary = "Returns a list of logs of the specified instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance.")]
    public class InstancesByIdLogsGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseInstancesByIdLogsCollection>
    {
        /// <summary>
        /// The route placeholder is ConnectId, so the path segment fills this member and not Id,
        /// even though the type exposes Id through IEntityIdSpecificDto&lt;Guid&gt;.
        /// </summary>
        [DataMember(Name = "ConnectId", IsRequired = true)]
        [ApiMember(Name = "ConnectId", Description = "The unique identifier of the project mapping", ParameterType = "path", IsRequired = true)]
        public Guid ConnectId { get; set; }


        /// <summary>
        /// Optional query parameter that stays Guid.Empty when absent.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "The unique identifier of the linked item", ParameterType = "query")]
        public Guid Id { get; set; }

        /// <summary>
        /// Optional query filter that reads 0 when absent, while ExternalProjectId reads null when
        /// absent.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [ApiMember(Name = "InternalProjectId", Description = "The unique identifier of the internal project", ParameterType = "query")]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [ApiMember(Name = "ExternalProjectId", Description = "The unique identifier of the external project", ParameterType = "query")]
        public string ExternalProjectId { get; set; }
    }
}
