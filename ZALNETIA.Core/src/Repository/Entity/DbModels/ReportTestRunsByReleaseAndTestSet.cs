/*
 * Maps each row of dbo.Report_TestRunsByReleaseAndTestSets to one object through ServiceStack
 * OrmLite. OrmLite takes the table or view name from the Alias on the class and matches each
 * property to the column of the same name. The class holds no logic, only the row's values.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsByReleaseAndTestSets")]
    public class ReportTestRunsByReleaseAndTestSet : IDbEntity {
        [Required()]
        public string ProjName { get; set; }
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        
        /// <summary>
        /// ReleaseId is nullable even though ReleaseName and ReleaseFolderName are Required, so a
        /// row can name a release without a release key; check HasValue before using it.
        /// </summary>
        public Nullable<Int32> ReleaseId { get; set; }
        [Required()]
        public string ReleaseFolderName { get; set; }
        [Required()]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }
        [Required()]
        public Int32 TestSetId { get; set; }
        public string TestSetName { get; set; }
        public Nullable<Int32> TestId { get; set; }
        public string TestName { get; set; }
        public string TestRunStatus { get; set; }
        public string StatusCode { get; set; }
        public Nullable<DateTime> DateRun { get; set; }
        public string RunByUserName { get; set; }
        /// <summary>
        /// RunTimeFormated is text, not a TimeSpan, so it cannot be summed or compared as a
        /// duration.
        /// </summary>
        public string RunTimeFormated { get; set; }
        public Nullable<Int32> SeqNum { get; set; }
        public Nullable<Int32> TestRunId { get; set; }
        [Required()]
        public string IsTestSetActive { get; set; }
        public string IsTestActive { get; set; }
        public Nullable<Int32> RunByHostId { get; set; }
        public string TestHost { get; set; }
        [Required()]
        public string ReleaseNameWithFolder { get; set; }
        public Nullable<Int32> StatusUpdatedBy { get; set; }
        public string StatusUpdatedByUserName { get; set; }
    }
}
