/*
 * Maps dbo.ExploratoryTests, one exploratory test per project and user with a title and status
 * code, keyed by a database-generated Id. It may refer to a test configuration, a release and a
 * source test, and it has ten free-text custom columns. Rows in dbo.ExploratoryTestSteps carry a
 * TestId for their test.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("ExploratoryTests")]
    public partial class TableExploratoryTest : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("Id")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        public int? TestConfigId { get; set; }
        public int? ReleaseId { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        [Required]
        public int UserId { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public string StatusCode { get; set; }
        /// <summary>
        /// The database computes DateStarted and OrmLite skips it on write, so the start time
        /// cannot be set from code.
        /// </summary>
        [Compute]
        [Required]
        public DateTime DateStarted { get; set; }
        public DateTime? DateFinished { get; set; }
        public int? RunTime { get; set; }
        public DateTime? RunningSince { get; set; }
        public int? SourceTestId { get; set; }
        /// <summary>
        /// The ten Custom columns are plain nullable strings with no typing, so their meaning is
        /// set outside this class.
        /// </summary>
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
        public int? FormatVersion { get; set; }
    }
}
