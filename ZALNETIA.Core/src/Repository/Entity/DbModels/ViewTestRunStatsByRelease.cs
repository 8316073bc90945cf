/*
 * Maps each row of the dbo.View_TestRunStatsByReleases view to an object that OrmLite can read,
 * holding run counts and run time per release; every property is marked NotUpdatableField.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TestRunStatsByReleases")]
    public class ViewTestRunStatsByRelease : IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id is read from the view's ReleaseId column through Alias, so C# query expressions
        /// filter on Id and OrmLite writes ReleaseId in the SQL.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("ReleaseId")]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// This is the only nullable count; the other counts are plain int, so a NULL can appear
        /// only here.
        /// </summary>
        [NotUpdatableField]
        public int? NbrRuns { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrPassed { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrFailed { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrBlocked { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrSkipped { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrNotApplicable { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrAwaitingRun { get; set; }

        /// <summary>
        /// The raw total is kept alongside its text form in TotalRunTimeFormated, and this class
        /// does no conversion between the two.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int TotalRunTime { get; set; }

        [NotUpdatableField]
        public string TotalRunTimeFormated { get; set; }
    }
}
