/*
 * Maps a row of dbo.TestCases for OrmLite, keyed by the generated TestCaseId column and scoped by
 * the required ProjId. Apart from the audit fields, only Title and StatusCode are required. The
 * other columns may be null, including the ten custom text columns and the estimate and actual
 * tracking fields. DateCreated is excluded from generated INSERT and UPDATE statements, whereas
 * DateUpdated and UpdateUserId must be set before saving.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("TestCases")]
    public class TableTestCase : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TestCaseId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public string StatusCode { get; set; }
        /// <summary>
        /// FunctSpecId and, further down, DefectId and FolderId are plain nullable ints, and this
        /// class declares no relationship for them.
        /// </summary>
        public int? FunctSpecId { get; set; }
        public string Grouping { get; set; }
        public string SubGrouping { get; set; }
        public string Keywords { get; set; }
        public string Steps { get; set; }
        public string ExpectedResults { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
        [Compute]
		[Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        public int? OriginalId { get; set; }
        /// <summary>
        /// ImportId carries [DoNotCopyToRecordset] while OriginalId above does not, the same split
        /// as in TableTask.
        /// </summary>
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }
        public int? OwnerUserId { get; set; }
        public int? AssigneeUserId { get; set; }
        public int? FolderId { get; set; }
        public int? DefectId { get; set; }
        public decimal? EstHrs { get; set; }
        public DateTime? EstStart { get; set; }
        public DateTime? EstFinish { get; set; }
        /// <summary>
        /// Byte-sized like the field in the task model, so only whole values from 0 to 255 fit.
        /// </summary>
        public byte? PctComplete { get; set; }
        public decimal? ActHrs { get; set; }
        public DateTime? ActStart { get; set; }
        public DateTime? ActFinish { get; set; }
        public decimal? EstHrsRemaining { get; set; }
        public string AutomationScriptUNC { get; set; }
        public string ActualResults { get; set; }
        public int? FormatVersion { get; set; }
    }
}
