/*
 * Maps each row of dbo.ReportX_TestRunsByReleaseAndRequirements to an OrmLite class. Each record
 * is flat and carries project, release, requirement, configuration, test set, test and run fields.
 * ReleaseId, RequirementId and TestId are required ints. Test set, configuration id and run
 * columns such as TestRunId and DateRun are nullable and may come back empty.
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
    [Alias("ReportX_TestRunsByReleaseAndRequirements")]
    public class ReportXTestRunsByReleaseAndRequirement : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id is a primary key without AutoIncrement, so OrmLite does not expect the database to
        /// generate it. NotUpdatableField and DoNotCopyToRecordset are the program's own marker
        /// attributes.
        /// </summary>
        [Alias("Id")]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string ProjName { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        [Required]
        public int ReleaseId { get; set; }
        [Required]
        public string FolderName { get; set; }
        [Required]
        public string ReleaseName { get; set; }
        /// <summary>
        /// Active flags in this record are strings, not bools. This one is not marked Required, so
        /// it may be null.
        /// </summary>
        public string IsReleaseActive { get; set; }
        [Required]
        public int RequirementId { get; set; }
        public string RequirementTitle { get; set; }
        public int? TestSetId { get; set; }
        public string TestSetName { get; set; }
        /// <summary>
        /// ConfigurationId is nullable even though ConfigurationName is required.
        /// </summary>
        public int? ConfigurationId { get; set; }
        [Required]
        public string ConfigurationName { get; set; }
        [Required]
        public int TestId { get; set; }
        public string TestName { get; set; }
        [Required]
        public string StatusCode { get; set; }
        public DateTime? DateRun { get; set; }
        public string RunByUserName { get; set; }
        public string RunTimeFormated { get; set; }
        public int? SeqNum { get; set; }
        public int? TestRunId { get; set; }
        [Required]
        public string IsTestSetActive { get; set; }
        [Required]
        public string IsTestActive { get; set; }
        public int? RunByHostId { get; set; }
        public string TestHost { get; set; }
        [Required]
        public string ReleaseNameWithFolder { get; set; }
        public string IsRequirementActive { get; set; }
    }
}
