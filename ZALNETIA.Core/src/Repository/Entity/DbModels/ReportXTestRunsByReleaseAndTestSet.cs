/*
 * Maps each row of dbo.ReportX_TestRunsByReleaseAndTestSets to an OrmLite class, keyed by Id. Each
 * record is flat and carries project, release, configuration, test set, test and run fields. The
 * requirement-based record requires ReleaseId and TestId. Here TestSetId is the required int,
 * while ReleaseId and TestId are nullable. This record adds TestRunStatus and the id and name of
 * whoever last updated the status.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("ReportX_TestRunsByReleaseAndTestSets")]
    public class ReportXTestRunsByReleaseAndTestSet : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string ProjName { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        /// <summary>
        /// ReleaseId is nullable here, yet ReleaseName, ReleaseFolderName and ReleaseNameWithFolder
        /// are all required.
        /// </summary>
        public int? ReleaseId { get; set; }
        [Required]
        public string ReleaseFolderName { get; set; }
        [Required]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        public int? ConfigurationId { get; set; }
        [Required]
        public string ConfigurationName { get; set; }
        [Required]
        public int TestSetId { get; set; }
        public string TestSetName { get; set; }
        public int? TestId { get; set; }
        public string TestName { get; set; }
        /// <summary>
        /// TestRunStatus and StatusCode are both optional strings; neither is marked Required.
        /// </summary>
        public string TestRunStatus { get; set; }
        public string StatusCode { get; set; }
        public DateTime? DateRun { get; set; }
        public string RunByUserName { get; set; }
        public string RunTimeFormated { get; set; }
        public int? SeqNum { get; set; }
        public int? TestRunId { get; set; }
        [Required]
        public string IsTestSetActive { get; set; }
        public string IsTestActive { get; set; }
        public int? RunByHostId { get; set; }
        public string TestHost { get; set; }
        [Required]
        public string ReleaseNameWithFolder { get; set; }
        /// <summary>
        /// StatusUpdatedBy is a nullable int id and StatusUpdatedByUserName a nullable name.
        /// </summary>
        public int? StatusUpdatedBy { get; set; }
        public string StatusUpdatedByUserName { get; set; }
    }
}
