/*
 * Maps rows of dbo.View_Audits_Companies to objects for ServiceStack OrmLite, using the same
 * columns as ViewAudit plus Description. AuditId is a plain column here, with no PrimaryKey or
 * IHasId, and every property is marked NotUpdatableField.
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
    [global::ServiceStack.DataAnnotations.Alias("View_Audits_Companies")]
    public class ViewAuditsCompany : IDbEntity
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

		/// <summary>
		/// ProjId, UpdateUserId and DateCreated are the only three columns that also carry
		/// DoNotCopyToRecordset.
		/// </summary>
		[NotUpdatableField]
		[DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

		[NotUpdatableField]
        [Required]
        public string Title { get; set; }

		[NotUpdatableField]
        public string OldValue { get; set; }

		[NotUpdatableField]
        public string NewValue { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

		/// <summary>
		/// Compute tells OrmLite that the database supplies this value, so generated INSERT and
		/// UPDATE statements skip it.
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
