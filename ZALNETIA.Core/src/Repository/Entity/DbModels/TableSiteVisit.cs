/*
 * Maps dbo.SiteVisits for OrmLite: a visit count per AppCode and date. It declares no key field
 * and, unlike the other tables here, does not implement IIdentifiableEntity<int>.
 */
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SiteVisits")]
    public partial class TableSiteVisit : IDbEntity
    {
        [Required]
        public string AppCode { get; set; }
        [Required]
        public DateTime DateVisited { get; set; }
        [Required]
        public int NbrVisits { get; set; }
    }
}
