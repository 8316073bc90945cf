/*
 * Response DTO carrying one SSO configuration: sign-on settings (Domain, EntityId, certificate
 * text, and sign-on and logout URLs), default security group, project and time zone values, and
 * on-demand and internal-logon flags, plus audit dates and an enabled flag. The class opts into
 * DataContract serialization, so only members marked DataMember are sent.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.SSO.Settings
{
    [DataContract]
    [Api(Description = @"SSO Settings service")]
    public class SsoSettingsResponse : IResponseDto
    {
        /// <summary>
        /// Id has no DataMember attribute, so under the DataContract opt-in it is not part of the
        /// serialized contract.
        /// </summary>
        public int Id { get; set;}

        [DataMember(Name="DeptId")]
        public int DeptId { get; set; }

        [DataMember(Name="Domain")]
        public string Domain { get; set; }

        [DataMember(Name="EntityId")]
        public string EntityId { get; set; }

        [DataMember(Name="X509Certificate")]
        public string X509Certificate { get; set; }

        [DataMember(Name="SingleSignOnUrl")]
        public string SingleSignOnUrl { get; set; }

        [DataMember(Name="SingleLogoutUrl")]
        public string SingleLogoutUrl { get; set; }

        [DataMember(Name="CreateUserOnDemand")]
        public bool CreateUserOnDemand { get; set; }

        /// <summary>
        /// The default ids are plain ints, so an unset id reads 0.
        /// </summary>
        [DataMember(Name="DefaultSecurityGroupId")]
        public int DefaultSecurityGroupId { get; set; }

        [DataMember(Name="DefaultProjectId")]
        public int DefaultProjectId { get; set; }

        [DataMember(Name="DefaultTimeZone")]
        public string DefaultTimeZone { get; set; }

        [DataMember(Name="AllowInternalLogon")]
        public bool AllowInternalLogon { get; set; }

        /// <summary>
        /// DateCreated is a non-nullable DateTime, so an unset date serializes as DateTime.MinValue
        /// instead of null. DateUpdated behaves the same way.
        /// </summary>
        [DataMember(Name="DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name="DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name="UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name="IsEnabled")]
        public bool IsEnabled { get; set; }
    }
}
