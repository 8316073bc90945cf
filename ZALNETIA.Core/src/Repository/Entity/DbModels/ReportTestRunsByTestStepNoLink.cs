/*
 * Maps each row of dbo.Report_TestRunsByTestStepNoLinks to an object through ServiceStack OrmLite.
 * It has the same step columns as ReportTestRunsByTestStep but no requirement columns, and it adds
 * the release folder name and the test set and test active flags.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsByTestStepNoLinks")]
    public class ReportTestRunsByTestStepNoLink : IDbEntity {
        [Required()]
        public string ReleaseName { get; set; }
        public string TestSet_FolderName { get; set; }
        [DoNotCopyToRecordset]
        [Required()]
        public Int32 ProjId { get; set; }
        [Required()]
        public string ProjName { get; set; }
        public string IsReleaseActive { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }
        /// <summary>
        /// TestSetId is a Required Int32 here, whereas ReportTestRunsByTestStep makes it nullable
        /// and carries a Required RequirementId instead.
        /// </summary>
        [Required()]
        public Int32 TestSetId { get; set; }
        public string TestSetName { get; set; }
        [Required()]
        public Int32 TestRunId { get; set; }
        public Nullable<Int32> TestId { get; set; }
        [Required()]
        public string Title { get; set; }
        [Required()]
        public Int32 Step_Seq { get; set; }
        public string Step_StepName { get; set; }
        public string Step_StepCriteria { get; set; }
        [Required()]
        public string Step_RunStatusCode { get; set; }
        public string Step_ExpectedResults { get; set; }
        public string Step_ActualResults { get; set; }
        public Nullable<DateTime> Step_DateStarted { get; set; }
        public Nullable<DateTime> Step_DateFinished { get; set; }
        /// <summary>
        /// ReleaseFolderName, IsTestSetActive and IsTestActive are Required here but absent from
        /// ReportTestRunsByTestStep, so code that handles both models cannot read them from the
        /// other one.
        /// </summary>
        [Required()]
        public string ReleaseFolderName { get; set; }
        [Required()]
        public string IsTestSetActive { get; set; }
        [Required()]
        public string IsTestActive { get; set; }
    }
}
