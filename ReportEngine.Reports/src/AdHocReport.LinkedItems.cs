using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using ReportEngine.Entity;

namespace ReportEngine.Reports
{
    public partial class AdHocReport
    {
        /// <summary>
        /// Gives a linked-item subreport the current row's linked items of type T as its rows. A row
        /// with no such items hides the subreport, so its header does not print either.
        /// </summary>
        protected void BindLinkedItemSubreport<T>(object sender) where T : IReportLinkedItem
        {
            var subreport = sender as XRSubreport;
            if (subreport?.ReportSource == null)
            {
                return;
            }

            var row = GetCurrentRow() as ReportDataItem;
            var linkedItems = row?.LinkedItems?.OfType<T>().ToList() ?? new List<T>();
            subreport.ReportSource.DataSource = linkedItems;
            subreport.Visible = linkedItems.Any();
        }
    }
}
