/*
 * Maps each row of dbo.Report_TestRunsHistoryByTestSet to an object through ServiceStack OrmLite,
 * with property names used as column names. Unlike the other run reports it carries key columns
 * for the test set folder and the configuration, TestSetFolderId and ConfigId.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsHistoryByTestSet")]
    public class ReportTestRunsHistoryByTestSet : IDbEntity {
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        [Required()]
        public string ProjName { get; set; }
        
        public Nullable<Int32> ReleaseId { get; set; }
        [Required()]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        [Required()]
        public string IsTestSetActive { get; set; }
        /// <summary>
        /// TestSetFolderId is nullable while TestSetFolderName is Required, so check HasValue
        /// before using the key.
        /// </summary>
        public Nullable<Int32> TestSetFolderId { get; set; }
        [Required()]
        public string TestSetFolderName { get; set; }
        [Required()]
        public Int32 TestSetId { get; set; }
        [Required()]
        public string TestSetName { get; set; }
        [Required()]
        public Int32 ConfigId { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }
        public Nullable<DateTime> RunDate { get; set; }
        public Nullable<Int32> SeqNum { get; set; }
        public string TestName { get; set; }
        [Required()]
        public string TestStatus { get; set; }
        public string TestRunBy { get; set; }
        /// <summary>
        /// TimeRun, ExecTime and DateFinished are all DateTime? values, not TimeSpan, so ExecTime
        /// holds a point in time rather than a duration, and each may be null.
        /// </summary>
        public Nullable<DateTime> TimeRun { get; set; }
        public Nullable<DateTime> ExecTime { get; set; }
        public Nullable<DateTime> DateFinished { get; set; }
        public string IsTestActive { get; set; }
        public Nullable<Int32> RunByHostId { get; set; }
        public string TestHost { get; set; }
        [Required()]
        public string ReleaseNameWithFolder { get; set; }
    }
}
