#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SsoManagement
{
    /// <summary>
    /// Update SSO settings
    /// </summary>
    [DataContract]
    [Api(Description = "SsoManagement service")]
    [Route("/ui/ssomanagement", "POST", Summary = "Update SSO settings")]
    public class SsoManagementPostRequest : IRequestDto, ISecurityAdminDto, IReturnVoid
    {
        /// <summary>
        /// The SAML IsEnabled
        /// </summary>
        [DataMember(Name = "IsEnabled")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The SAML EntityId
        /// </summary>
        [DataMember(Name = "EntityId")]
        public string EntityId { get; set; }

        /// <summary>
        /// The SAML X509Certificate
        /// </summary>
        [DataMember(Name = "X509Certificate")]
        public string X509Certificate { get; set; }

        /// <summary>
        /// The SAML SingleSignOnUrl
        /// </summary>
        [DataMember(Name = "SingleSignOnUrl")]
        public string SingleSignOnUrl { get; set; }

        /// <summary>
        /// The SAML SingleLogoutUrl
        /// </summary>
        [DataMember(Name = "SingleLogoutUrl")]
        public string SingleLogoutUrl { get; set; }

        /// <summary>
        /// The default security group id
        /// </summary>
        [DataMember(Name = "DefaultSecurityGroupId")]
        public int DefaultSecurityGroupId { get; set; }

        /// <summary>
        /// The default project id
        /// </summary>
        [DataMember(Name = "DefaultProjectId")]
        public int DefaultProjectId { get; set; }

        /// <summary>
        /// The default timezone
        /// </summary>
        [DataMember(Name = "DefaultTimeZone")]
        public string DefaultTimeZone { get; set; }

        /// <summary>
        /// Allow the internal user management to connect to the associated account
        /// </summary>
        [DataMember(Name = "AllowInternalLogon")]
        public bool AllowInternalLogon { get; set; }
    }
}
