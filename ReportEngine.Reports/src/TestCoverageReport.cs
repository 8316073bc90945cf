/*
 * Draws test run rows in a table with a grouped look and colours each row's status. Before each
 * row prints, the report's FormName parameter picks which leading cells form the group key. A row
 * whose key matches the previous row's has those cells blanked and keeps only side borders, so
 * they look merged with the cells above. The last key seen is kept in a field, so the result
 * depends on rows printing in order. On the last row a bottom border closes the table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports;

public class TestCoverageReport : AdHocReport
{
    private readonly IContainer? components;
    /// <summary>
    /// Joined text of the grouping cells from the last row that started a new group. It starts
    /// empty and carries over from row to row.
    /// </summary>
    private string _previousGroupingValue = string.Empty;

    public TestCoverageReport()
    {
        InitializeComponent();
    }

    private void dataRow_BeforePrint(object sender, PrintEventArgs e)
    {
        var row = (XRTableRow)sender;
        // The name is read from the root report and lowercased, so a match does not depend on
        // letter case. A missing parameter gives an empty string, which matches no case.
        var formName = (row.RootReport.Parameters["FormName"]?.Value as string)?.ToLower() ?? string.Empty;
        // The index is checked against the report that owns the row, which may be a subreport and
        // not the root report.
        var isLastRow = row.Report.CurrentRowIndex == row.Report.RowCount - 1;
        var testSetCell = row.Cells["TestSetNameCell"] as XRTableCell;
        var configCell = row.Cells["ConfigurationNameCell"] as XRTableCell;
        var requirementCell = row.Cells["RequirementTitleCell"] as XRTableCell;
        var statusCell = row.Cells["StatusCodeCell"] as XRTableCell;


        // With FormName "rundetailsbyrequirement", the requirement, test set and configuration
        // cells together form the key. Any other name groups nothing.
        switch (formName)
        {
            case "rundetailsbytestset":
            case "rundetailsbyconfiguration":
                GroupCells(isLastRow, testSetCell!, configCell!);
                break;
            case "rundetailsbyrequirement":
                GroupCells(isLastRow, requirementCell!, testSetCell!, configCell!);
                break;
        }


        // The status colour is set for every row, whether or not it was grouped.
        ApplyStatusCodeColor(statusCell!);

    }


    /// <summary>
    /// "Passed" turns green and "failed" turns red in any letter case. Any other text, or none,
    /// turns black.
    /// </summary>
    private void ApplyStatusCodeColor(XRTableCell cell)
    {
        var statusCode = cell.Text?.ToLower() ?? string.Empty;
        cell.ForeColor = statusCode switch
        {
            "passed" => Color.Green,
            "failed" => Color.Red,
            _ => Color.Black
        };

    }

    /// <summary>
    /// Groups the cells.
    /// </summary>
    /// <param name="isLastRow">if set to <c>true</c> [is last row].</param>
    /// <param name="cells">The cells.</param>
    private void GroupCells(bool isLastRow, params XRTableCell[] cells)
    {
        // Example: rows whose cells read ("A","X"), ("A","X"), ("B","X") give the keys "AX", "AX"
        // and "BX", so only the second row is blanked.
        var currentGrouping = string.Join(string.Empty, cells.Select(x => x.Text ?? string.Empty));
        if (currentGrouping == _previousGroupingValue)
        {
            foreach (var gridCell in cells.Select(cell => (XRControl)cell))
            {
                gridCell.Text = string.Empty;
                gridCell.Value = string.Empty;
                // A repeated row has no top border, so its blank cells join the ones above. The
                // last row also gets a bottom border.
                gridCell.Borders = isLastRow ? BorderSide.Left | BorderSide.Bottom | BorderSide.Right : BorderSide.Left | BorderSide.Right;
            }
        }
        else
        {
            // A new key starts a group, and the top border marks where it begins.
            _previousGroupingValue = currentGrouping;
            foreach (var gridCell in cells.Select(cell => (XRControl)cell))
                gridCell.Borders = isLastRow ? BorderSide.Left | BorderSide.Bottom | BorderSide.Right : BorderSide.Left | BorderSide.Top | BorderSide.Right;

        }
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // The container is disposed only when managed resources are being released and it exists.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)this.dataTable).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        // 
        // Detail
        // 
        this.Detail.StylePriority.UseBackColor = false;
        this.Detail.StylePriority.UsePadding = false;
        // 
        // dataTable
        // 
        this.dataTable.StylePriority.UseBackColor = false;
        this.dataTable.StylePriority.UseBorders = false;
        this.dataTable.StylePriority.UsePadding = false;
        // 
        // dataRow
        // 
        this.dataRow.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.dataRow_BeforePrint);
        // 
        // stringCell
        // 
        this.stringCell.StylePriority.UseBackColor = false;
        this.stringCell.StylePriority.UseBorderColor = false;
        this.stringCell.StylePriority.UseBorders = false;
        this.stringCell.StylePriority.UseFont = false;
        this.stringCell.StylePriority.UseForeColor = false;
        this.stringCell.StylePriority.UsePadding = false;
        this.stringCell.StylePriority.UseTextAlignment = false;
        // 
        // intCell
        // 
        this.intCell.StylePriority.UseBackColor = false;
        this.intCell.StylePriority.UseBorderColor = false;
        this.intCell.StylePriority.UseBorders = false;
        this.intCell.StylePriority.UseFont = false;
        this.intCell.StylePriority.UseForeColor = false;
        this.intCell.StylePriority.UsePadding = false;
        this.intCell.StylePriority.UseTextAlignment = false;
        // 
        // dateCell
        // 
        this.dateCell.StylePriority.UseBackColor = false;
        this.dateCell.StylePriority.UseBorderColor = false;
        this.dateCell.StylePriority.UseBorders = false;
        this.dateCell.StylePriority.UseFont = false;
        this.dateCell.StylePriority.UseForeColor = false;
        this.dateCell.StylePriority.UseTextAlignment = false;
        // 
        // richTextCell
        // 
        this.richTextCell.StylePriority.UseBackColor = false;
        this.richTextCell.StylePriority.UseBorderColor = false;
        this.richTextCell.StylePriority.UseBorders = false;
        this.richTextCell.StylePriority.UseForeColor = false;
        this.richTextCell.StylePriority.UseTextAlignment = false;
        // 
        // doubleCell
        // 
        this.doubleCell.StylePriority.UseBackColor = false;
        this.doubleCell.StylePriority.UseBorderColor = false;
        this.doubleCell.StylePriority.UseBorders = false;
        this.doubleCell.StylePriority.UseForeColor = false;
        this.doubleCell.StylePriority.UseTextAlignment = false;
        // 
        // TestCoverageReport
        // 
        this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail});
        this.ExportOptions.Rtf.ExportMode = DevExpress.XtraPrinting.RtfExportMode.SingleFile;
        this.Version = "18.2";
        ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion
}
