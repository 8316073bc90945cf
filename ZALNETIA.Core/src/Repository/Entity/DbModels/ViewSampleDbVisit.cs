/*
 * Maps rows of dbo.View_SampleDbVisits to four string properties through ServiceStack OrmLite,
 * both visit dates included, so any date sorting or parsing works on text. AppCode, declared
 * first, becomes OrmLite's conventional key.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SampleDbVisits")]
    public class ViewSampleDbVisit : IDbEntity
    {
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }
        [NotUpdatableField]
        [Required]
        public string Description { get; set; }
        [NotUpdatableField]
        public string VisitDateYYMMDD { get; set; }
        [NotUpdatableField]
        public string Visitdate { get; set; }
    }
}
