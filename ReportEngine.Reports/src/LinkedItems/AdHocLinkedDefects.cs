/*
 * Shows a list of linked defects: the designer adds status, priority and assignee columns to the
 * base table, and the constructor binds the ID, title and these cells to fields of each data row.
 */
using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports.LinkedItems
{
    public partial class AdHocLinkedDefects : AdHocLinkedBase
    {
        public AdHocLinkedDefects()
        {
            InitializeComponent();

            // An Id of 42 prints as "#42".
            this.linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            this.linkedItemTitleCell.DataBindings.Add("Text", null, "Title");           
            this.StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            this.PriorityCell.DataBindings.Add("Text", null, "PriorityCode");
            this.AssignedToCell.DataBindings.Add("Text", null, "AssignedTo");
        }
    }
}
