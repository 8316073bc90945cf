/*
 * Maps each row of dbo.Report_TestRunsSummaryNoLinks to an object through ServiceStack OrmLite; it
 * holds the same counts as ReportTestRunsSummary but no requirement columns.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsSummaryNoLinks")]
    public class ReportTestRunsSummaryNoLink : IDbEntity {
        [Required()]
        public string ProjName { get; set; }
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        /// <summary>
        /// ReleaseId is nullable and TestSetId is a Required Int32, the reverse of
        /// ReportTestRunsSummary.
        /// </summary>
        public Nullable<Int32> ReleaseId { get; set; }
        [Required()]
        public string FolderName { get; set; }
        [Required()]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        [Required()]
        public Int32 TestSetId { get; set; }
        public string TestSetName { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// All nine counts are Nullable&lt;Int32&gt;; adding a null count to a number yields null,
        /// so 5 plus a null count gives null rather than 5, and totals need GetValueOrDefault().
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
        [Required()]
        public string IsTestSetActive { get; set; }
        /// <summary>
        /// IsTestActive is optional here but Required in ReportTestRunsSummary, so expect null.
        /// </summary>
        public string IsTestActive { get; set; }
        public Nullable<Int32> RunByHostId { get; set; }
        public string TestHost { get; set; }
        [Required()]
        public string ReleaseNameWithFolder { get; set; }
    }
}
