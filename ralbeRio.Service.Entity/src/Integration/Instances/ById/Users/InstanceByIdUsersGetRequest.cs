/*
 * Lists the users of one instance through GET /integration/instances/{Id}/users, with Id taken
 * from the path. The reply, ResponseInstanceByIdUsersCollection, holds
 * InstanceByIdUsersGetResponse entries keyed by string Ids rather than the Guid used here.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Users
{
    [DataContract]
    [Route("/integration/instances/{Id}/users", HttpMethods.Get,
        Summary = "Returns a list of users of the specified instance",
        Notes = "The instance with the specified ID must exist. The authenticating user must have the Read " +
                "privilege for the instance.")]
    [Api]
    public class InstanceByIdUsersGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseInstanceByIdUsersCollection>
    {
        /// <summary>
        /// Only this path value selects the instance; the request has no body members.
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
