/*
 * Carries the body of a PUT that updates SSO settings for the user named in the route: UserId
 * comes from the /sso/settings/user/{UserId} path and every other member comes from the request
 * body under its DataMember name. Unlike the GET request, it declares no IReturn reply type.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.SSO.Settings
{
    [DataContract]
    [Api(Description = "SSO Settings service")]
    [Route("/sso/settings/user/{UserId}", "PUT", Summary = "Update SSO settings")]
    public class SsoSettingsPutRequest : IRequestDto
    {
        [DataMember(Name = "UserId", IsRequired = true)]
        [ApiMember(Name = "UserId", ParameterType = "path", IsRequired = true)]
        public int UserId { get; set; }

        /// <summary>
        /// Omitted int and bool members arrive as 0 and false, so an absent DeptId or IsEnabled
        /// cannot be told apart from an explicit 0 or false.
        /// </summary>
        [DataMember(Name = "DeptId")]
        public int DeptId { get; set; }

        [DataMember(Name = "Domain")]
        public string Domain { get; set; }

        [DataMember(Name = "EntityId")]
        public string EntityId { get; set; }

        [DataMember(Name = "X509Certificate")]
        public string X509Certificate { get; set; }

        [DataMember(Name = "SingleSignOnUrl")]
        public string SingleSignOnUrl { get; set; }

        [DataMember(Name = "SingleLogoutUrl")]
        public string SingleLogoutUrl { get; set; }

        [DataMember(Name = "CreateUserOnDemand")]
        public bool CreateUserOnDemand { get; set; }

        [DataMember(Name = "DefaultSecurityGroupId")]
        public int DefaultSecurityGroupId { get; set; }

        [DataMember(Name = "DefaultProjectId")]
        public int DefaultProjectId { get; set; }

        [DataMember(Name = "DefaultTimeZone")]
        public string DefaultTimeZone { get; set; }

        [DataMember(Name = "AllowInternalLogon")]
        public bool AllowInternalLogon { get; set; }

        /// <summary>
        /// Omitted DateTime members default to DateTime.MinValue rather than null, because these
        /// properties are not nullable.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "IsEnabled")]
        public bool IsEnabled { get; set; }
    }
}
