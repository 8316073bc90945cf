/*
 * Reply to ApiKeyRequest, serialized through the data contract as one member, ApiKey, holding the
 * key string.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class ApiKeyResponse : IResponseDto
    {
        [DataMember(Name = "ApiKey")]
        public string ApiKey { get; set; }
    }
}
