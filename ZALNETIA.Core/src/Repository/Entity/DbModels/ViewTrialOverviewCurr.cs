/*
 * Maps dbo.View_TrialOverview_Curr for ServiceStack OrmLite as rows of integer totals keyed by an
 * AppCode text column. There is one column per calendar month, followed by YTD, LastYTD and
 * AllDates. Every total is int?, and lifted addition yields null, so Jan 5 plus a null Feb gives
 * null rather than 5.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TrialOverview_Curr")]
    public class ViewTrialOverviewCurr : IDbEntity
    {
        /// <summary>
        /// AppCode is the only Required property and the only text column. No attribute marks it as
        /// a key.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }
        [NotUpdatableField]
        public int? Jan { get; set; }
        [NotUpdatableField]
        public int? Feb { get; set; }
        [NotUpdatableField]
        public int? Mar { get; set; }
        [NotUpdatableField]
        public int? Apr { get; set; }
        [NotUpdatableField]
        public int? May { get; set; }
        [NotUpdatableField]
        public int? Jun { get; set; }
        [NotUpdatableField]
        public int? Jul { get; set; }
        [NotUpdatableField]
        public int? Aug { get; set; }
        [NotUpdatableField]
        public int? Sep { get; set; }
        [NotUpdatableField]
        public int? Oct { get; set; }
        [NotUpdatableField]
        public int? Nov { get; set; }
        [NotUpdatableField]
        public int? Dec { get; set; }
        /// <summary>
        /// YTD, LastYTD and AllDates are read as separate view columns. Nothing here computes them
        /// from the monthly values, so code must not assume they equal the sum of the months.
        /// </summary>
        [NotUpdatableField]
        public int? YTD { get; set; }
        [NotUpdatableField]
        public int? LastYTD { get; set; }
        [NotUpdatableField]
        public int? AllDates { get; set; }
    }

}
