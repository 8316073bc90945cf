/*
 * Lays out a linked-task table that adds status, percent complete and assignee columns to the
 * inherited header and detail rows, binds each detail cell to the matching field of the current
 * row, and releases designer components when disposed.
 */
namespace ReportEngine.Reports.LinkedItems
{
    public partial class AdHocLinkedProjectTasks : AdHocLinkedBase
    {
        public AdHocLinkedProjectTasks()
        {
            InitializeComponent();

            // 
            //  DataBindings section
            // 
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            linkedItemTitleCell.DataBindings.Add("Text", null, "Title");
            // Passing null as the data source binds these cells to the report's own data source,
            // so the field names must match its columns.
            StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            PctCompleteCell.DataBindings.Add("Text", null, "PctComplete");
            AssignedToCell.DataBindings.Add("Text", null, "AssignedTo");
        }

        protected override void Dispose(bool disposing)
        {
            // The components container stays null unless the designer created components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
