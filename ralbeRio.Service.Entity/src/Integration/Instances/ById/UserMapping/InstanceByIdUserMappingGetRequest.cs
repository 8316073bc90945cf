/*
 * Asks for the user mapping of one instance via GET /integration/instances/{Id}/usermapping. The
 * route shares its path with InstanceByIdUserMappingPutRequest, and ServiceStack tells the two
 * apart by HTTP verb. Both declare ResponseInstancesByIdUserMappingCollection as their reply.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.UserMapping
{
    [DataContract]
    [Route("/integration/instances/{Id}/usermapping", HttpMethods.Get,
        Summary = "Returns a list of user mapping of the specified instance",
        Notes = "The instance with the specified ID must exist. The authenticating user must have the Read " +
                "privilege for the instance.")]
    [Api]
    public class InstanceByIdUserMappingGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseInstancesByIdUserMappingCollection>
    {
        /// <summary>
        /// Bound from the {Id} path segment; it names the instance whose mappings are listed.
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
