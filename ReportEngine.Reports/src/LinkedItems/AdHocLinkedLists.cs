/*
 * Shows a list of linked lists using only the base ID and title columns.
 */
using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports.LinkedItems
{
    public partial class AdHocLinkedLists : AdHocLinkedBase
    {
        public AdHocLinkedLists()
        {
            InitializeComponent();

            // An Id of 7 prints as "#7".
            this.linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            this.linkedItemTitleCell.DataBindings.Add("Text", null, "Title");
        }       
    }
}
