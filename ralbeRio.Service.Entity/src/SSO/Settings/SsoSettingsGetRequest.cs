/*
 * Describes the GET call for SSO settings at /sso/settings/user/{UserId}: ServiceStack fills
 * UserId from the path segment and DeptId and Domain from the query string, and
 * IReturn<SsoSettingsResponse> declares the reply type clients deserialize.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.SSO.Settings
{
    [DataContract]
    [Api(Description = "SSO Settings service")]
    [Route("/sso/settings/user/{UserId}", "GET", Summary = "Get SSO settings by dept or domain")]
    public class SsoSettingsGetRequest : IRequestDto, IReturn<SsoSettingsResponse>
    {
        [DataMember(Name = "UserId", IsRequired = true)]
        [ApiMember(Name = "UserId", ParameterType = "path", IsRequired = true)]
        public int UserId { get; set; }

        /// <summary>
        /// An absent DeptId query value leaves this int at 0.
        /// </summary>
        [DataMember(Name = "DeptId", IsRequired = true)]
        [ApiMember(Name = "DeptId", ParameterType = "query", IsRequired = false)]
        public int DeptId { get; set; }

        [DataMember(Name = "Domain", IsRequired = true)]
        [ApiMember(Name = "Domain", ParameterType = "query", IsRequired = false)]
        public string Domain { get; set; }
    }
}
