/*
 * Maps rows of the dbo.View_TestRunsAdHoc view for reading through OrmLite. The run's own columns
 * come first, followed by groups of properties prefixed TestSet, TestRunItem, Test and
 * TestRunResult. Every property carries NotUpdatableField, and the class has no logic beyond
 * auto-properties. Nullability varies by column, so readers must check each int? or DateTime?
 * member before using it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TestRunsAdHoc")]
    public class ViewTestRunsAdHoc : IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id is read from the TestRunId column through Alias and marked PrimaryKey; C# query
        /// expressions use Id, and OrmLite emits TestRunId.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("TestRunId")]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// Values such as TestSetId, TestConfigId and ReleaseId are int?, so a row can carry NULL
        /// in them, and code reading them must check HasValue.
        /// </summary>
        [NotUpdatableField]
        public int? TestSetId { get; set; }

        [NotUpdatableField]
        public string TestSetName { get; set; }

        [NotUpdatableField]
        public int? TestConfigId { get; set; }

        [NotUpdatableField]
        public string ConfigurationName { get; set; }

        [NotUpdatableField]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// This is the only property in this class also marked DoNotCopyToRecordset, an attribute
        /// from ZALNETIA.Core.Repository.Entity.Attributes.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        [Required]
        [NotUpdatableField]
        public int RunByUserId { get; set; }

        [NotUpdatableField]
        public string RunByUserName { get; set; }

        /// <summary>
        /// Flags such as IsSequential, TestSetIsActive and TestRunItemIsStoppedOnFail are typed
        /// string rather than bool, so checks must compare against the text the view returns.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string IsSequential { get; set; }

        [Required]
        [NotUpdatableField]
        public string StatusCode { get; set; }

        [Required]
        [NotUpdatableField]
        public string ExecutionType { get; set; }

        /// <summary>
        /// DateStarted is non-nullable while DateFinished is DateTime?, so a NULL finish time maps
        /// to null rather than a default date.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public DateTime DateStarted { get; set; }

        [NotUpdatableField]
        public DateTime? DateFinished { get; set; }

        /// <summary>
        /// These counts are all int?, unlike the plain int counts of ViewTestRunStatsByRelease, so
        /// a sum over them needs a default, such as GetValueOrDefault(), for null entries.
        /// </summary>
        [NotUpdatableField]
        public int? NbrTests { get; set; }

        [NotUpdatableField]
        public int? NbrPassed { get; set; }

        [NotUpdatableField]
        public int? NbrFailed { get; set; }

        [NotUpdatableField]
        public int? NbrBlocked { get; set; }

        [NotUpdatableField]
        public int? NbrSkipped { get; set; }

        [NotUpdatableField]
        public int? NbrNotApplicable { get; set; }

        [NotUpdatableField]
        public int? NbrAwaitingRun { get; set; }

        /// <summary>
        /// RunTime holds the number and RunTimeFormated holds the text, each read as the view
        /// returns it; nothing here keeps them in step.
        /// </summary>
        [NotUpdatableField]
        public int? RunTime { get; set; }

        [NotUpdatableField]
        public string RunTimeFormated { get; set; }

        [NotUpdatableField]
        public string ReleaseName { get; set; }

        /// <summary>
        /// RunByHostId and TestHost are Required and non-nullable here, whereas
        /// ViewTestRunsReadyForHost declares RunByHostId as int?.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int RunByHostId { get; set; }

        [Required]
        [NotUpdatableField]
        public string TestHost { get; set; }

        [NotUpdatableField]
        public string Agents { get; set; }

        [NotUpdatableField]
        public int? ScheduleId { get; set; }

        /// <summary>
        /// ProjName is Required even though ProjId above is int?.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string ProjName { get; set; }

        [NotUpdatableField]
        public int? TestSetOriginalId { get; set; }

        [NotUpdatableField]
        public int? TestSetImportId { get; set; }

        [NotUpdatableField]
        public string TestSetIsActive { get; set; }

        [NotUpdatableField]
        public string TestSetStatusCode { get; set; }

        [NotUpdatableField]
        public string TestSetPriorityCode { get; set; }

        [NotUpdatableField]
        public string TestSetExecutionType { get; set; }

        [NotUpdatableField]
        public string TestSetDescription { get; set; }

        [NotUpdatableField]
        public DateTime? TestSetDateCreated { get; set; }

        [NotUpdatableField]
        public DateTime? TestSetDateUpdated { get; set; }

        [NotUpdatableField]
        public string TestSetFolderName { get; set; }

        [NotUpdatableField]
        public string TestSetFolderIsActive { get; set; }

        [NotUpdatableField]
        public string TestSetAssignedToName { get; set; }

        [NotUpdatableField]
        public string TestSetUserName { get; set; }

        [NotUpdatableField]
        public string TestSetOwnerName { get; set; }

        /// <summary>
        /// TestSetNbrTimesRun is a plain int, unlike the nullable TestSet properties around it.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int TestSetNbrTimesRun { get; set; }

        [NotUpdatableField]
        public string TestSetAvgRunTimeFormated { get; set; }

        /// <summary>
        /// Most TestRunItem properties are nullable, but TestRunItemIsTokenized, TestRunItemStarted
        /// and TestRunItemRunByUserId are Required and non-nullable.
        /// </summary>
        [NotUpdatableField]
        public int? TestRunItemId { get; set; }

        [NotUpdatableField]
        public int? TestRunItemTestId { get; set; }

        [NotUpdatableField]
        public string TestRunItemTestName { get; set; }

        [NotUpdatableField]
        public int? TestRunItemVersion { get; set; }

        [NotUpdatableField]
        public int? TestRunItemSeq { get; set; }

        [NotUpdatableField]
        public string TestRunItemStatusCode { get; set; }

        [NotUpdatableField]
        public DateTime? TestRunItemDateStarted { get; set; }

        [NotUpdatableField]
        public DateTime? TestRunItemDateFinished { get; set; }

        [NotUpdatableField]
        public int? TestRunItemRunTime { get; set; }

        [NotUpdatableField]
        public string TestRunItemRunTimeFormated { get; set; }

        [NotUpdatableField]
        public string TestRunItemIsStoppedOnFail { get; set; }

        [NotUpdatableField]
        public string TestRunItemLastRunByName { get; set; }

        [NotUpdatableField]
        public string TestRunItemAvgRunTimeFormated { get; set; }

        [NotUpdatableField]
        public string TestRunItemFolderName { get; set; }

        [NotUpdatableField]
        public string TestRunItemTestDescription { get; set; }

        [NotUpdatableField]
        public DateTime? TestRunItemLastRunDate { get; set; }

        [NotUpdatableField]
        public int? TestRunItemIterationCnt { get; set; }

        [Required]
        [NotUpdatableField]
        public string TestRunItemIsTokenized { get; set; }

        /// <summary>
        /// TestRunItemStarted is a separate column from the nullable TestRunItemDateStarted above,
        /// so a query must pick the one it means.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public DateTime TestRunItemStarted { get; set; }

        [Required]
        [NotUpdatableField]
        public int TestRunItemRunByUserId { get; set; }

        [NotUpdatableField]
        public string TestRunItemRunByUserName { get; set; }

        [NotUpdatableField]
        public int? TestAssigneeUserId { get; set; }

        [NotUpdatableField]
        public string TestAssignedToName { get; set; }

        [NotUpdatableField]
        public int? TestUserId { get; set; }

        [NotUpdatableField]
        public string TestUserName { get; set; }

        [NotUpdatableField]
        public int? TestOwnerId { get; set; }

        [NotUpdatableField]
        public string TestOwnerName { get; set; }

        [NotUpdatableField]
        public string TestIsActive { get; set; }

        [NotUpdatableField]
        public string TestStatusCode { get; set; }

        [NotUpdatableField]
        public string TestExecutionType { get; set; }

        [NotUpdatableField]
        public string TestTestType { get; set; }

        [NotUpdatableField]
        public string TestPriority { get; set; }

        [NotUpdatableField]
        public string TestDescription { get; set; }

        [NotUpdatableField]
        public DateTime? TestDateCreated { get; set; }

        [NotUpdatableField]
        public DateTime? TestDateUpdated { get; set; }

        [NotUpdatableField]
        public int? TestOriginalId { get; set; }

        [NotUpdatableField]
        public int? TestImportId { get; set; }

        /// <summary>
        /// In the block of test properties from TestAssigneeUserId to TestNotesDescription, this is
        /// the only non-nullable member.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int TestNbrTimesRun { get; set; }

        [NotUpdatableField]
        public int? TestNbrSteps { get; set; }

        [NotUpdatableField]
        public string TestNotesDescription { get; set; }

        [NotUpdatableField]
        public DateTime? StatusChangedOn { get; set; }

        [NotUpdatableField]
        public string StatusChangedBy { get; set; }

        /// <summary>
        /// Every TestRunResult property is int?, and each may be null independently of the others.
        /// </summary>
        [NotUpdatableField]
        public int? TestRunResultId { get; set; }

        [NotUpdatableField]
        public int? TestRunResultIsCritical { get; set; }

        [NotUpdatableField]
        public int? TestRunResultStatusCode { get; set; }

        [NotUpdatableField]
        public int? TestRunResultStep { get; set; }

        [NotUpdatableField]
        public int? TestRunResultExpectedResult { get; set; }

        [NotUpdatableField]
        public int? TestRunResultActualResult { get; set; }

        [NotUpdatableField]
        public int? TestRunResultIsStoppedOnFail { get; set; }

        /// <summary>
        /// TestId is a separate column from TestRunItemTestId above; both TestId and
        /// TestVersionHistoryId are nullable.
        /// </summary>
        [NotUpdatableField]
        public int? TestId { get; set; }

        [NotUpdatableField]
        public int? TestVersionHistoryId { get; set; }
    }
}
