/*
 * Maps rows of the dbo.View_PersonLogins view through OrmLite, one per login session, keyed by
 * PersonLoginId. Session columns are nullable and carry no markers. EMail and PersonName are the
 * only properties marked NotUpdatableField.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_PersonLogins")]
    public class ViewPersonLogin : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias binds Id to the PersonLoginId column, the primary key used for id lookups.
        /// </summary>
        [Alias("PersonLoginId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? DeptId { get; set; }
        public DateTime? DateLogin { get; set; }
        public DateTime? DateLogout { get; set; }
        public string Machine { get; set; }
        public string IsLockedOut { get; set; }
        public int? NbrConcurrentUsersLoggedIn { get; set; }
        public string LoggedOutBy { get; set; }
        public string SessionId { get; set; }
        public DateTimeOffset? LastUserActivity { get; set; }
        public int? SessionIdleTimeout { get; set; }
        /// <summary>
        /// AutoRestore is a non-nullable bool, unlike the string flags such as IsLockedOut above
        /// it.
        /// </summary>
        [Required]
        public bool AutoRestore { get; set; }
        [NotUpdatableField]
        public string EMail { get; set; }
        [NotUpdatableField]
        public string PersonName { get; set; }
    }
}
