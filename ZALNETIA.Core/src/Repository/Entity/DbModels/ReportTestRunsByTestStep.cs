/*
 * Maps each row of dbo.Report_TestRunsByTestStep to an object through ServiceStack OrmLite, using
 * the class Alias as the source name and property names as column names. The Step_ prefix groups
 * the columns that describe a single step.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestRunsByTestStep")]
    public class ReportTestRunsByTestStep : IDbEntity {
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
        /// RequirementId is a Required Int32 while TestSetId is nullable, so the requirement key
        /// always holds a number on the object but the test set key may be null;
        /// ReportTestRunsByTestStepNoLink reverses this.
        /// </summary>
        [Required()]
        public Int32 RequirementId { get; set; }
        public string RequirementTitle { get; set; }
        public Nullable<Int32> TestSetId { get; set; }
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
        /// <summary>
        /// Both step dates are nullable, so check HasValue on each before subtracting them to get a
        /// step duration.
        /// </summary>
        public Nullable<DateTime> Step_DateStarted { get; set; }
        public Nullable<DateTime> Step_DateFinished { get; set; }
    }
}
