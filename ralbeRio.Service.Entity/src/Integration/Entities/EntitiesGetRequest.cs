/*
 * GET request for the list of entities the integration API exposes. It has no members because its
 * route takes no parameters, and IReturn declares ResponseEntitiesCollection as its reply.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    [Route(
    "/integration/entities",
    "GET",
    Summary = "Returns a list of available entities",
    Notes = "Returns only the entities to which the user has access.")]
    public class EntitiesGetRequest : IRequestDto, IReturn<ResponseEntitiesCollection>
    {
    }
}
