/*
 * Maps each row of the dbo.View_BugStatsByReleases view onto an OrmLite model keyed by the view's
 * ReleaseId column, and marks every mapped property NotUpdatableField.
 */
using ZALNETIA.Core;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_BugStatsByReleases")]
    public class ViewBugStatsByRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int> 
    {
        /// <summary>
        /// Alias binds this property to the ReleaseId column, so the Id exposed through
        /// IHasId&lt;int&gt; and IIdentifiableEntity&lt;int&gt; is the release key, not a separate
        /// column named Id.
        /// </summary>
        [Alias("ReleaseId")]
        [PrimaryKey]
        [NotUpdatableField]
        [Required]
        public int Id {get;set;} 
        [NotUpdatableField]
        public string FolderName  {get;set;} 
        [NotUpdatableField]
        public string Title  {get;set;} 
        [NotUpdatableField]
        public string StatusCode  {get;set;} 
        [NotUpdatableField]
        public string AssignedToName  {get;set;} 
    }
}
