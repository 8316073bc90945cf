/*
 * Maps rows of the dbo.View_TestRunsReadyForHost view for reading through OrmLite. It shares the
 * run-level columns of ViewTestRunsAdHoc except TestHost, adds TestRunParams, and has none of the
 * test set, item, test or result properties. Every property carries NotUpdatableField.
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
    [Alias("View_TestRunsReadyForHost")]
    public class ViewTestRunsReadyForHost : IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id is read from TestRunId through Alias and marked PrimaryKey, as in ViewTestRunsAdHoc,
        /// so queries use Id and OrmLite writes TestRunId.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("TestRunId")]
        [NotUpdatableField]
        public int Id { get; set; }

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
        /// As in ViewTestRunsAdHoc, ProjId is the only property also marked DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        [Required]
        [NotUpdatableField]
        public int RunByUserId { get; set; }

        [NotUpdatableField]
        public string RunByUserName { get; set; }

        [Required]
        [NotUpdatableField]
        public string IsSequential { get; set; }

        [Required]
        [NotUpdatableField]
        public string StatusCode { get; set; }

        [Required]
        [NotUpdatableField]
        public string ExecutionType { get; set; }

        [Required]
        [NotUpdatableField]
        public DateTime DateStarted { get; set; }

        [NotUpdatableField]
        public DateTime? DateFinished { get; set; }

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

        [NotUpdatableField]
        public int? RunTime { get; set; }

        [NotUpdatableField]
        public string RunTimeFormated { get; set; }

        [NotUpdatableField]
        public string ReleaseName { get; set; }

        /// <summary>
        /// RunByHostId is int? here, so the row may carry NULL; ViewTestRunsAdHoc declares the same
        /// column as a Required int.
        /// </summary>
        [NotUpdatableField]
        public int? RunByHostId { get; set; }

        [NotUpdatableField]
        public string Agents { get; set; }

        /// <summary>
        /// Only this class carries TestRunParams; it is read as a plain string, and nothing here
        /// parses it.
        /// </summary>
        [NotUpdatableField]
        public string TestRunParams { get; set; }
    }
}
