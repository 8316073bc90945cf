/*
 * Maps each row of the dbo.View_AssigneeAllocations database view to an object that ServiceStack
 * OrmLite fills column by column, matching each property to the view column of the same name. The
 * class implements only IDbEntity and declares no primary key, unlike the attachment and audit
 * models, which expose an Id. Every property carries NotUpdatableField. Five of them
 * (UpdateUserId, DateCreated, DateUpdated, ImportId and ProjId) also carry DoNotCopyToRecordset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	/// <summary>
	/// Schema and Alias together point OrmLite at dbo.View_AssigneeAllocations, so renaming the
	/// class leaves the view unchanged. Renaming a property, however, changes the column it maps
	/// to.
	/// </summary>
	[Schema("dbo")]
    [global::ServiceStack.DataAnnotations.Alias("View_AssigneeAllocations")]
    public class ViewAssigneeAllocation : IDbEntity
    {

		[NotUpdatableField]
        [Required]
        public int TaskId { get; set; }

		[NotUpdatableField]
        [Required]
        public string TaskName { get; set; }

		[NotUpdatableField]
        [Required]
        public int ProjPlanId { get; set; }

		/// <summary>
		/// Indent is nullable, so a row with no value stays null instead of reading as 0.
		/// </summary>
		[NotUpdatableField]
        public int? Indent { get; set; }

		[NotUpdatableField]
        public string IsParent { get; set; }

		[NotUpdatableField]
        public string IsExpanded { get; set; }

		[NotUpdatableField]
        [Required]
        public int SeqNum { get; set; }

		[NotUpdatableField]
        public string PredNum { get; set; }

		[NotUpdatableField]
        public DateTime? EstStart { get; set; }

		[NotUpdatableField]
        public DateTime? EstFinish { get; set; }

		/// <summary>
		/// The Est and Act fields form parallel groups of dates, hours, and internal and external
		/// costs. All of them are nullable, so an unset value stays distinct from zero.
		/// </summary>
		[NotUpdatableField]
        public decimal? EstHrs { get; set; }

		[NotUpdatableField]
        public decimal? EstCostInt { get; set; }

		[NotUpdatableField]
        public decimal? EstCostExt { get; set; }

		[NotUpdatableField]
        public DateTime? ActStart { get; set; }

		[NotUpdatableField]
        public DateTime? ActFinish { get; set; }

		[NotUpdatableField]
        public decimal? ActHrs { get; set; }

		[NotUpdatableField]
        public decimal? ActCostInt { get; set; }

		[NotUpdatableField]
        public decimal? ActCostExt { get; set; }

		[NotUpdatableField]
        public string RequestedBy { get; set; }

		[NotUpdatableField]
        public int? AssigneeUserId { get; set; }

		[NotUpdatableField]
        public string PriorityCode { get; set; }

		/// <summary>
		/// The byte? type limits PctComplete to 0 through 255 on the .NET side, so the view column
		/// must fit in one unsigned byte.
		/// </summary>
		[NotUpdatableField]
        public byte? PctComplete { get; set; }

		[NotUpdatableField]
        public string Description { get; set; }

		[NotUpdatableField]
        public string Custom1 { get; set; }

		[NotUpdatableField]
        public string Custom2 { get; set; }

		[NotUpdatableField]
        public string Custom3 { get; set; }

		[NotUpdatableField]
        public string Custom4 { get; set; }

		[NotUpdatableField]
        public string Custom5 { get; set; }

		[NotUpdatableField]
        public string Custom6 { get; set; }

		[NotUpdatableField]
        public string Custom7 { get; set; }

		[NotUpdatableField]
        public string Custom8 { get; set; }

		[NotUpdatableField]
        public string Custom9 { get; set; }

		[NotUpdatableField]
        public string Custom10 { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

		/// <summary>
		/// Compute tells OrmLite that the database computes this column, so OrmLite leaves it out
		/// of the INSERT and UPDATE statements it builds.
		/// </summary>
		[Compute]
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[Required]
        public DateTime DateCreated { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[Required]
        public DateTime DateUpdated { get; set; }

		[NotUpdatableField]
        public int? OriginalId { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
        public int? ImportId { get; set; }

		[NotUpdatableField]
        public int? FunctSpecId { get; set; }

		[NotUpdatableField]
        [Required]
        public string IsBillable { get; set; }

		[NotUpdatableField]
        public decimal? EstHrsRemaining { get; set; }

		[NotUpdatableField]
        public string LinkedItemCode { get; set; }

		[NotUpdatableField]
        public int? LinkedItemId { get; set; }

		[NotUpdatableField]
        public string IsEstFinishOverriden { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
        public int? ProjId { get; set; }

		[NotUpdatableField]
        public string IsActive { get; set; }

		[NotUpdatableField]
        public string FullTaskName { get; set; }

		[NotUpdatableField]
        public int? DeptId { get; set; }

		[NotUpdatableField]
        public string AssignedToName { get; set; }
    }
}
