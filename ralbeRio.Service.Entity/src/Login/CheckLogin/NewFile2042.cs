/*
 * Pairs a parameterless GET /login/check request with a response whose single Result flag is the
 * whole answer; unlike the request, the response has no [DataContract] attribute.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Login.CheckLogin
{
    [DataContract]
    [Api]
    [Route("/login/check", "GET")]
    public class CheckLoginGetRequest : IRequestDto, IReturn<CheckLoginResponse>
    {
    }

    public class CheckLoginResponse : IResponseDto
    {
        public bool Result { get; set; }
    }
}
