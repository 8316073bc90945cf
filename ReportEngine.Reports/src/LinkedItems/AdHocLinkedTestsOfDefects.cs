/*
 * Binds the cells of a linked-tests table to fields of each data row once the designer has built
 * its layout, so "Id" 42 shows as "#42" beside its title, status code, last run and assignee.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports.LinkedItems
{
    public partial class AdHocLinkedTestsOfDefects : AdHocLinkedBase
    {
        public AdHocLinkedTestsOfDefects()
        {
            // Runs first because it creates the four status cells that the bindings below attach
            // to.
            this.InitializeComponent();

            // If displaying dynamically, need to bind text objects.
            this.linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            this.linkedItemTitleCell.DataBindings.Add("Text", null, "Title");

            this.StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            this.LastRunReleaseNameCell.DataBindings.Add("Text", null, "LastRunReleaseName");
            this.LastRunStatusCell.DataBindings.Add("Text", null, "LastRunStatus");
            this.AssignedToCell.DataBindings.Add("Text", null, "AssignedTo");

        }
    }
}
