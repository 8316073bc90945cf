/*
 * Maps each row of the dbo.View_FunctionalSpecStatsByReleases view into an object through
 * ServiceStack OrmLite, one row per release.
 */
#region

using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_FunctionalSpecStatsByReleases")]
    public class ViewFunctionalSpecStatsByRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The Alias binds Id to the view's ReleaseId column, so OrmLite key lookups and
        /// IHasId&lt;int&gt; callers get the release id.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("ReleaseId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [NotUpdatableField]
        public string Title { get; set; }

        /// <summary>
        /// The run, pass, fail, awaiting-run and bug counts are all int?, so a null from the view
        /// stays null here and is not read as 0.
        /// </summary>
        [NotUpdatableField]
        public int? NbrRuns { get; set; }

        [NotUpdatableField]
        public int? NbrPassed { get; set; }

        [NotUpdatableField]
        public int? NbrFailed { get; set; }

        [NotUpdatableField]
        public int? NbrAwaitingRun { get; set; }

        [NotUpdatableField]
        public int? NbrBugs { get; set; }
    }
}
