/*
 * Maps the dbo.View_SiteVisitsToday view through ServiceStack OrmLite into pairs of AppCode and
 * today's visit count; unlike most sibling period views, the count is a non-nullable int marked
 * Required.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SiteVisitsToday")]
    public class ViewSiteVisitsToday : IDbEntity
    {
        [Required]
        [NotUpdatableField]
        public string AppCode { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int VisitsToday { get; set; }
    }
}
