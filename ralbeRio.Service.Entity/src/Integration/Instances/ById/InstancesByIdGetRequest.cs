/*
 * Request DTO bound to GET /integration/instances/{Id}. It carries only the instance Guid, taken
 * from the path segment.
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
    /// IReturn&lt;InstancesResponseFull&gt; fixes the reply type for typed clients. Id is a Guid,
    /// so the {Id} path segment has to parse as one before this DTO can be filled.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/integration/instances/{Id}", "GET", Summary = "Returns the instance by Id", Notes = "The instance with the specified ID must exist. Returns only the entities to which the user has access.")]
    public class InstancesByIdGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesResponseFull>
    {
        /// <summary>
        /// Instance ID
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }
}
