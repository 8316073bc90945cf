/*
 * Maps each row of dbo.Report_TestRunsPassedNoLinks to an object through ServiceStack OrmLite;
 * unlike ReportTestRunsPassed it has no requirement columns.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsPassedNoLinks")]
    public class ReportTestRunsPassedNoLink : IDbEntity {
        [Required()]
        public string ProjName { get; set; }
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        /// <summary>
        /// ReleaseId is nullable and TestSetId is a Required Int32, the reverse of
        /// ReportTestRunsPassed.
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
        /// StatusCode is optional here but Required in ReportTestRunsPassed, so expect null;
        /// NbrPassed may also be null rather than 0.
        /// </summary>
        public string StatusCode { get; set; }
        public Nullable<Int32> NbrPassed { get; set; }
    }
}
