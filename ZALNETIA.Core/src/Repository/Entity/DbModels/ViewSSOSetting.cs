/*
 * Maps each row of the dbo.View_SSOSettings view onto this class through ServiceStack OrmLite,
 * which takes the view name from the Schema and Alias attributes and the key from the Id property
 * that IHasId<int> requires. A row holds one single sign-on configuration: entity identifier,
 * certificate text, sign-on and logout URLs, flags for on-demand user creation and internal logon,
 * and default group, project and time zone. Audit columns and looked-up display names sit beside
 * the settings, and the display names carry NotUpdatableField, as the key does.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SSOSettings")]
    public class ViewSSOSetting : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        
        /// <summary>
        /// DeptId is nullable, so a row can come back with no department and readers must handle
        /// null.
        /// </summary>
        public int? DeptId { get; set; }
        
        public string Domain { get; set; }
        
        public string EntityID { get; set; }
        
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
        /// OrmLite treats a Compute property as a database-computed column, so it is read back on
        /// selects but left out of the inserts and updates OrmLite builds.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        
        [Required]
        public bool IsEnabled { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
        
        [NotUpdatableField]
        public string DeptName { get; set; }
        
        [NotUpdatableField]
        public string CompanyName { get; set; }
        
        [NotUpdatableField]
        public string DefaultProjectName { get; set; }
        
        [NotUpdatableField]
        public string DefaultSecurityGroupName { get; set; }
    }
}
