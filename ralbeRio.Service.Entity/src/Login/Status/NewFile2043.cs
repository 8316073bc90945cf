/*
 * Defines GET /login/status, which takes an optional Domain from the query string and reports
 * whether the caller is signed in, together with the single sign-on flag and link.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Login.Status
{
    public class LoginStatusResponse : IResponseDto
    {
        public bool SignedIn { get; set; }

        public bool SsoEnabled { get; set; }

        public string SsoLink { get; set; }
    }

    [DataContract]
    [Api]
    [Route("/login/status", "GET")]
    public class LoginStatusGetRequest : IRequestDto, IReturn<LoginStatusResponse>, INoAuthDto
    {
        /// <summary>
        /// Optional, so a bare GET /login/status leaves Domain null.
        /// </summary>
        [DataMember(Name = "Domain", IsRequired = false)]
        [ApiMember(Name = "Domain", ParameterType = "query", IsRequired = false)]
        public string Domain { get; set; }
    }
}
