/*
 * Maps the dbo.View_SiteVisits view through ServiceStack OrmLite: one row per AppCode with visit
 * totals over nine periods, from today through to date. Each total is a nullable int that carries
 * NotUpdatableField, so a period can come back as null rather than zero. No property is marked
 * PrimaryKey and the class implements no IHasId, so OrmLite has no declared key for these rows.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SiteVisits")]
    public class ViewSiteVisit : IDbEntity
    {
        [Required]
        public string AppCode { get; set; }

        [NotUpdatableField]
        public int? VisitsToday { get; set; }
        
        [NotUpdatableField]
        public int? VisitsYesterday { get; set; }
        
        [NotUpdatableField]
        public int? VisitsThisWeek { get; set; }
        
        [NotUpdatableField]
        public int? VisitsLastWeek { get; set; }
        
        [NotUpdatableField]
        public int? VisitsThisMonth { get; set; }
        
        [NotUpdatableField]
        public int? VisitsLastMonth { get; set; }
        
        [NotUpdatableField]
        public int? VisitsThisYear { get; set; }
        
        [NotUpdatableField]
        public int? VisitsLastYear { get; set; }
        
        [NotUpdatableField]
        public int? VisitsToDate { get; set; }
    }
}
