/*
 * Defines the GET /apikey exchange: ApiKeyRequest takes a department id from the query string, and
 * ApiKeyResponse returns the key as a string.
 */
using System.Runtime.Serialization;
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/apikey", "GET")]
    [DataContract]
    public class ApiKeyRequest : IRequestDto, IBasicAuthDto, IReturn<ApiKeyResponse>
    {
        /// <summary>
        /// Named and marked required in both the data contract and the API metadata, and bound from
        /// the query string.
        /// </summary>
        [DataMember(Name = "DeptId", IsRequired = true)]
        [ApiMember(Name = "DeptId", ParameterType = "query", IsRequired = true)]
        public int DeptId { get; set; }
    }

    [Api]
    [DataContract]
    public class ApiKeyResponse : IResponseDto
    {
        [DataMember(Name = "ApiKey")]
        public string ApiKey { get; set; }
    }
}
