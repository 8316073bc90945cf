/*
 * Has the same column layout as ViewTrialOverviewCurr but is bound to
 * dbo.View_TrialOverview_Purged: an AppCode, twelve monthly int? totals, then YTD, LastYTD and
 * AllDates. Because each total is nullable, summing with a null, for example Mar 3 plus a null
 * Apr, yields null, so callers must handle nulls before adding.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TrialOverview_Purged")]
    public class ViewTrialOverviewPurged : IDbEntity
    {
        /// <summary>
        /// AppCode is the only Required property and no attribute marks a key. Rows are identified
        /// only by what callers choose to match on.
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
        /// These three totals are read directly from the view and are not derived from Jan through
        /// Dec here. They can therefore differ from the sum of the months.
        /// </summary>
        [NotUpdatableField]
        public int? YTD { get; set; }
        [NotUpdatableField]
        public int? LastYTD { get; set; }
        [NotUpdatableField]
        public int? AllDates { get; set; }
    }
}
