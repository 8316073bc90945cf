/*
 * Maps dbo.SSOSettings for OrmLite: one single sign-on configuration. It holds identity-provider
 * values (entity id, certificate text, sign-on and logout URLs) and defaults for security group,
 * project and time zone. It also holds flags for on-demand user creation, internal logon and
 * whether the setting is enabled.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SSOSettings")]
    public partial class TableSSOSetting : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        /// <summary>
        /// DeptId is nullable, so a setting need not be tied to a department.
        /// </summary>
        public int? DeptId { get; set; }
        public string Domain { get; set; }
        public string EntityID { get; set; }
        /// <summary>
        /// The X509 certificate is kept as a string, not as bytes.
        /// </summary>
        public string X509Certificate { get; set; }
        public string SingleSignOnURL { get; set; }
        public string SingleLogoutURL { get; set; }
        [Required]
        public bool CreateUserOnDemand { get; set; }
        public int? DefaultSecurityGroupId { get; set; }
        public int? DefaultProjectId { get; set; }
        public string DefaultTimeZone { get; set; }
        [Required]
        public bool AllowInternalLogon { get; set; }
        /// <summary>
        /// DateCreated and DateUpdated are non-nullable DateTime here, unlike the nullable audit
        /// dates in the SCM tables. DateCreated is Compute, so OrmLite reads it but never writes
        /// it.
        /// </summary>
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        [Required]
        public bool IsEnabled { get; set; }
    }
}
