/*
 * Maps each row of dbo.Report_TestRunsFailed to an object through ServiceStack OrmLite; each row
 * pairs release, requirement, test set and configuration columns with NbrFailed.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsFailed")]
    public class ReportTestRunsFailed : IDbEntity {
        [Required()]
        public string ProjName { get; set; }
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        [Required()]
        public Int32 ReleaseId { get; set; }
        [Required()]
        public string FolderName { get; set; }
        [Required()]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        /// <summary>
        /// RequirementId and ReleaseId are Required Int32 here while TestSetId is nullable;
        /// ReportTestRunsFailedNoLink drops the requirement columns and reverses that nullability.
        /// </summary>
        [Required()]
        public Int32 RequirementId { get; set; }
        public string RequirementTitle { get; set; }
        public Nullable<Int32> TestSetId { get; set; }
        public string TestSetName { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }
        [Required()]
        public string StatusCode { get; set; }
        /// <summary>
        /// NbrFailed is nullable, so a missing count reads back as null rather than 0.
        /// </summary>
        public Nullable<Int32> NbrFailed { get; set; }
    }
}
