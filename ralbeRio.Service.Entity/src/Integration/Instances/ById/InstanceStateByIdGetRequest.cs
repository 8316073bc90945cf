/*
 * Requests the state of one instance with GET /integration/instances/state/{Id}. ServiceStack
 * fills Id from the path segment, and the reply is typed as InstanceStateByIdGetResponse.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById
{
    [DataContract]
    [Route("/integration/instances/state/{Id}", HttpMethods.Get,
        Summary = "Returns the instance state by Id",
        Notes = "The instance with the specified ID must exist. Returns only the entities to which the user has " +
                "access.")]
    [Api]
    public class InstanceStateByIdGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstanceStateByIdGetResponse>
    {
        /// <summary>
        /// Bound to the route's {Id} placeholder; through IEntityIdSpecificDto&lt;Guid&gt;, the
        /// same property is exposed to code that works with any Guid-keyed DTO.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the instance",
            ParameterType = RouteParameterType.Path,
            IsRequired = true)]
        public Guid Id { get; set; }
    }
}
