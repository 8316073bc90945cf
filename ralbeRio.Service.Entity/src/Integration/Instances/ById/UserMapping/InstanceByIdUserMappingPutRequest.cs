/*
 * Sends an instance's user mapping with PUT to the path the GET request uses. Items reuses
 * SaveMapping.UserMapping, the pair type that SaveMappingPatchRequest also carries, and the
 * declared reply is the same mapping collection the GET returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.UserMapping
{
    [DataContract]
    [Route("/integration/instances/{Id}/usermapping", HttpMethods.Put,
        Summary = "Updates the fields of an user mapping",
        Notes = "The instance with the specified ID must exist. The authenticating user must have the Update " +
                "privilege for the instance.")]
    [Api]
    public class InstanceByIdUserMappingPutRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ResponseInstancesByIdUserMappingCollection>
    {
        /// <summary>
        /// Items is not marked required, so a body without it leaves the list null rather than
        /// empty.
        /// </summary>
        [DataMember( Name = "Items" )]
        [Description( "An array of items" )]
        public List<SaveMapping.UserMapping> Items { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the instance",
            ParameterType = RouteParameterType.Path,
            IsRequired = true)]
        public Guid Id { get; set; }
    }
}
