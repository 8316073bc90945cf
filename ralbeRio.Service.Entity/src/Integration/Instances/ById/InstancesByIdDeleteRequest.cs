/*
 * Request DTO that ServiceStack binds to an HTTP DELETE on /integration/instances/{Id}. It carries
 * only the instance's Guid, taken from the path.
 */
#region Using

using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById
{
    /// <summary>
    /// IReturnVoid tells typed clients that no response body is expected. Because the class has
    /// DataContract, only the DataMember-marked Id is serialized.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}", "DELETE", Summary = "Deletes an instance", Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance")]
    public class InstancesByIdDeleteRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturnVoid
    {
        /// <summary>
        /// Instance ID
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
