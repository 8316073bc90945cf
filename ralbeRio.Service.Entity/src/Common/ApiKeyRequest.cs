/*
 * Request for a GET on /apikey that carries a department id in the query string. ServiceStack
 * binds it by its route, and IReturn fixes the reply type as ApiKeyResponse.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    [Route("/apikey", "GET")]
    public class ApiKeyRequest :  IRequestDto, IBasicAuthDto, INoDeptSessionDto, IReturn<ApiKeyResponse>
    {
        [DataMember(Name = "DeptId", IsRequired = true)]
        [ApiMember(Name = "DeptId", ParameterType = "query",  IsRequired = true)]
        public int DeptId { get; set; }
    }
}
