/*
 * Maps rows of dbo.View_StatsDaily through ServiceStack OrmLite: each row holds one indicator
 * count for an entity code, project, date and indicator name, along with status code and indicator
 * value text. The date is stored as the StatYYMMDD string, and the view adds several
 * NotUpdatableField renderings of it (StatMMDD, StatMMDDYY, StatDD, StatDate) plus the project
 * name and department.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_StatsDaily")]
    public class ViewStatsDaily : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The Alias maps Id onto the view's StatId column, which gives OrmLite the key that
        /// IHasId&lt;int&gt; needs.
        /// </summary>
        [Alias("StatId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public string EntityCode { get; set; }
        
        [Required]
        public string StatYYMMDD { get; set; }
        
        [NotUpdatableField]
        public string StatMMDD { get; set; }
        
        [NotUpdatableField]
        public string StatMMDDYY { get; set; }
        
        [NotUpdatableField]
        public string StatDD { get; set; }
        
        [NotUpdatableField]
        public DateTime? StatDate { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string ProjName { get; set; }
        
        public string StatusCode { get; set; }
        
        [Required]
        public string IndicatorName { get; set; }
        
        public string IndicatorValue { get; set; }
        
        [Required]
        public int IndicatorCount { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int DeptId { get; set; }
    }
}
