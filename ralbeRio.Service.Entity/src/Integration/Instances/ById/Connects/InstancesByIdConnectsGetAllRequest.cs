/*
 * Request for GET /integration/instances/{InstanceId}/connects. ServiceStack fills InstanceId from
 * the path segment, and IReturn ties the call to the connects list response.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Connects
{
    [DataContract]
    [Api]
    [Route("/integration/instances/{InstanceId}/connects", "GET")]
    public class InstancesByIdConnectsGetAllRequest: IReturn<InstancesByIdConnectsGetAllResponse>, IRequestDto
    {
        [DataMember]
        [ApiMember(ParameterType = "path")]
        public Guid InstanceId { get; set; }
    }
}
