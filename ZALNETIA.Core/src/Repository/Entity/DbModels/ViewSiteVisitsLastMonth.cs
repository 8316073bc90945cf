/*
 * Maps the dbo.View_SiteVisitsLastMonth view through ServiceStack OrmLite into pairs of AppCode
 * and last month's visit total; the total is a nullable int, and both fields carry
 * NotUpdatableField.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SiteVisitsLastMonth")]
    public class ViewSiteVisitsLastMonth : IDbEntity
    {
        [Required]
        [NotUpdatableField]
        public string AppCode { get; set; }
        
        [NotUpdatableField]
        public int? VisitsLastMonth { get; set; }
    }
}
