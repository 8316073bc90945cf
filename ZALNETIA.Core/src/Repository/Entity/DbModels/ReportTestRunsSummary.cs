/*
 * Maps each row of dbo.Report_TestRunsSummary to an object through ServiceStack OrmLite, pairing
 * release, requirement, test set and configuration columns with status counts.
 * ReportTestRunsSummaryNoLink holds the same counts without the requirement columns.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsSummary")]
    public class ReportTestRunsSummary : IDbEntity {
        [Required()]
        public string ProjName { get; set; }
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        /// <summary>
        /// ReleaseId and RequirementId are Required Int32 here while TestSetId is nullable.
        /// </summary>
        [Required()]
        public Int32 ReleaseId { get; set; }
        [Required()]
        public string FolderName { get; set; }
        [Required()]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        [Required()]
        public Int32 RequirementId { get; set; }
        public string RequirementTitle { get; set; }
        public Nullable<Int32> TestSetId { get; set; }
        public string TestSetName { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// Every count is Nullable&lt;Int32&gt;, and in C# adding a null to a number yields null,
        /// so NbrFailed 3 plus a null NbrPassed gives null, not 3; use GetValueOrDefault() when
        /// totalling.
        /// </summary>
        public Nullable<Int32> NbrAwaitingRun { get; set; }
        public Nullable<Int32> NbrFailed { get; set; }
        public Nullable<Int32> NbrPassed { get; set; }
        public Nullable<Int32> NbrBlocked { get; set; }
        public Nullable<Int32> TotalCount { get; set; }
        public Nullable<Int32> NbrAwaitingRunAll { get; set; }
        public Nullable<Int32> NbrFailedAll { get; set; }
        public Nullable<Int32> NbrPassedAll { get; set; }
        public Nullable<Int32> NbrBlockedAll { get; set; }
        /// <summary>
        /// IsTestSetActive and IsTestActive are Required strings rather than bool, so any test on
        /// them is a text comparison.
        /// </summary>
        [Required()]
        public string IsTestSetActive { get; set; }
        [Required()]
        public string IsTestActive { get; set; }
        public Nullable<Int32> RunByHostId { get; set; }
        public string TestHost { get; set; }
        [Required()]
        public string ReleaseNameWithFolder { get; set; }
    }
}
