/*
 * Maps each row of the dbo.View_TestSetStatsByReleases view onto an OrmLite object holding one
 * test set's run counts for a release and a test configuration, and every property is marked
 * NotUpdatableField.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TestSetStatsByReleases")]
    public class ViewTestSetStatsByRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The view's ReleaseId column is read into Id through the alias, so a row with ReleaseId 7
        /// loads with Id 7, and IHasId&lt;int&gt; exposes that value as the key.
        /// </summary>
        [Required]
        [Alias("ReleaseId")]
        [PrimaryKey]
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
        public int? NbrRuns { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrPassed { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrFailed { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrAwaitingRun { get; set; }
    }
}
