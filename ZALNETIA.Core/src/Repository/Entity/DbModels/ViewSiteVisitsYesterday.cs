/*
 * Maps the dbo.View_SiteVisitsYesterday view through ServiceStack OrmLite into pairs of AppCode
 * and yesterday's visit count; as in the today view, the count is a non-nullable int marked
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
    [Alias("View_SiteVisitsYesterday")]
    public class ViewSiteVisitsYesterday : IDbEntity
    {
        [Required]
        [NotUpdatableField]
        public string AppCode { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int VisitsYesterday { get; set; }
    }
}
