/*
 * Maps rows of dbo.View_Audits_Bugs to objects for ServiceStack OrmLite. Its columns match
 * ViewAudit plus Description, but the key keeps the name AuditId, no PrimaryKey or IHasId is
 * declared, and every property carries NotUpdatableField.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
    [global::ServiceStack.DataAnnotations.Alias("View_Audits_Bugs")]
    public class ViewAuditsBug : IDbEntity
    {

		[NotUpdatableField]
        [Required]
        public Guid AuditId { get; set; }

		[NotUpdatableField]
        [Required]
        public int FKId { get; set; }

		[NotUpdatableField]
        [Required]
        public string EntityCode { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

		[NotUpdatableField]
        [Required]
        public string Title { get; set; }

		/// <summary>
		/// Unlike Title, OldValue and NewValue lack Required, so either may be null.
		/// </summary>
		[NotUpdatableField]
        public string OldValue { get; set; }

		[NotUpdatableField]
        public string NewValue { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

		/// <summary>
		/// Compute makes OrmLite treat DateCreated as computed by the database and omit it from the
		/// INSERT and UPDATE statements it generates.
		/// </summary>
		[Compute]
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[Required]
        public DateTime DateCreated { get; set; }

		[NotUpdatableField]
        public string Description { get; set; }

		[NotUpdatableField]
        public string UserName { get; set; }
    }
}
