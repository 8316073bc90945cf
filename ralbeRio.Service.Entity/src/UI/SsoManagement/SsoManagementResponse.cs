#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

#endregion

namespace ralbeRio.Service.Entity.UI.SsoManagement
{
    /// <summary>
    /// The SSO settings
    /// </summary>
    [ServiceStack.ServiceHost.Api]
    [DataContract]
    public class SsoManagementResponse : IResponseDto
    {
        /// <summary>
        /// The {IsEnable SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "IsEnabled")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The {SingleSignOnUrl SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "SingleSignOnUrl")]
        public string SingleSignOnUrl { get; set; }

        /// <summary>
        /// The {EntityId SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "EntityId")]
        public string EntityId { get; set; }

        /// <summary>
        /// The {X509Certificate SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "X509Certificate")]
        public string X509Certificate { get; set; }

        /// <summary>
        /// The {DefaultProjectid SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "DefaultProjectId")]
        public ComboboxItem DefaultProjectId { get; set; }

        /// <summary>
        /// The {DefaultSecurityGroupId SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "DefaultSecurityGroupId")]
        public ComboboxItem DefaultSecurityGroupId { get; set; }

        /// <summary>
        /// The {DefaultTimeZone SsoManagementresponse.
        /// </summary>
        [DataMember(Name = "DefaultTimeZone")]
        public ComboboxItem DefaultTimeZone { get; set; }

        /// <summary>
        /// The AllowInternalLogon
        /// </summary>
        [DataMember(Name = "AllowInternalLogon")]
        public bool AllowInternalLogon { get; set; }
    }
}
