/*
 * Builds a report section listing tests linked to requirements by adding four columns to the
 * inherited linked-item header and detail tables, then binding each detail cell's text to a named
 * data field.
 */
using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports.LinkedItems
{
    public partial class AdHocLinkedTestsOfRequirements : AdHocLinkedBase
    {
        #region Constructors

        public AdHocLinkedTestsOfRequirements() : base()
        {
            // Must run before the bindings below, because it creates the four extra cells they
            // use.
            InitializeComponent();

            // Customize Data Binding on linkedItemDetailTable
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            linkedItemTitleCell.DataBindings.Add("Text", null, "Title");
            StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            LastRunReleaseNameCell.DataBindings.Add("Text", null, "LastRunReleaseName");
            LastRunStatusCell.DataBindings.Add("Text", null, "LastRunStatus");
            AssignedToCell.DataBindings.Add("Text", null, "AssignedTo");
        }

        #endregion

    }

}
