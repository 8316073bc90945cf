/*
 * Lays out a report section of linked items. Its inherited header and detail rows each gain three
 * columns: status code, last run release name and last run status. The constructor builds the
 * layout, then binds each detail cell to a data field.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Drawing;

namespace ReportEngine.Reports.LinkedItems
{
    public class AdHocLinkedTestSetsOfRequirements : AdHocLinkedBase
    {
        private System.ComponentModel.IContainer components;
        private XRTableCell StatusCode;
        private XRTableCell LastRunReleaseName;
        private XRTableCell LastRunStatus;
        private XRTableCell StatusCodeCell;
        private XRTableCell LastRunReleaseNameCell;
        private XRTableCell LastRunStatusCell;

        public AdHocLinkedTestSetsOfRequirements()
        {
            // This must run before the bindings, which use the cells created here.
            InitializeComponent();

            // An Id of 42 is shown as "#42".
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            linkedItemTitleCell.DataBindings.Add("Text", null, "Title");
            StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            LastRunReleaseNameCell.DataBindings.Add("Text", null, "LastRunReleaseName");
            LastRunStatusCell.DataBindings.Add("Text", null, "LastRunStatus");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each cell is moved to child index 0 in reverse order. This leaves the row order as Id,
        /// title, then the three new columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.StatusCode = new XRTableCell();
            this.LastRunReleaseName = new XRTableCell();
            this.LastRunStatus = new XRTableCell();
            this.StatusCodeCell = new XRTableCell();
            this.LastRunReleaseNameCell = new XRTableCell();
            this.LastRunStatusCell = new XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 4.999987F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Test Sets linked to Requirements:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 16.99999F);
            this.linkedItemHeaderTable.SizeF = new System.Drawing.SizeF(897.512F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            // 
            // linkedItemDetailTable
            // 
            this.linkedItemDetailTable.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.49194F, 0F);
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(897.5101F, 42F);
            this.linkedItemTitleCell.StylePriority.UseBackColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorderColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorders = false;
            this.linkedItemTitleCell.StylePriority.UseFont = false;
            this.linkedItemTitleCell.StylePriority.UseForeColor = false;
            this.linkedItemTitleCell.StylePriority.UsePadding = false;
            this.linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            this.linkedItemIdCell.StylePriority.UseBackColor = false;
            this.linkedItemIdCell.StylePriority.UseBorderColor = false;
            this.linkedItemIdCell.StylePriority.UseBorders = false;
            this.linkedItemIdCell.StylePriority.UseFont = false;
            this.linkedItemIdCell.StylePriority.UseForeColor = false;
            this.linkedItemIdCell.StylePriority.UsePadding = false;
            this.linkedItemIdCell.StylePriority.UseTextAlignment = false;
            this.LinkedId.StylePriority.UseFont = false;
            this.LinkedId.StylePriority.UseForeColor = false;
            this.LinkedId.StylePriority.UsePadding = false;
            this.LinkedId.StylePriority.UseTextAlignment = false;
            this.Detail.HeightF = 42F;
            this.GroupHeader1.HeightF = 42F;
            this.xrPanel5.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel5.StylePriority.UsePadding = false;
            // 
            // linkedItemHeaderRow
            // 
            this.linkedItemHeaderRow.Cells.AddRange(new XRTableCell[] { this.StatusCode, this.LastRunReleaseName, this.LastRunStatus });
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LastRunStatus, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LastRunReleaseName, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.StatusCode, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedTitle, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedId, 0);
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            // 
            // linkedItemDetailRow
            // 
            this.linkedItemDetailRow.Cells.AddRange(new XRTableCell[] { this.StatusCodeCell, this.LastRunReleaseNameCell, this.LastRunStatusCell });
            this.linkedItemDetailRow.Controls.SetChildIndex(this.LastRunStatusCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.LastRunReleaseNameCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.StatusCodeCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.linkedItemTitleCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.linkedItemIdCell, 0);
            // 
            // StatusCode
            // 
            this.StatusCode.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
            this.StatusCode.ForeColor = Color.Black;
            this.StatusCode.Name = "StatusCode";
            this.StatusCode.Padding = new PaddingInfo(5, 5, 0, 0, 100F);
            this.StatusCode.StylePriority.UseFont = false;
            this.StatusCode.StylePriority.UseForeColor = false;
            this.StatusCode.StylePriority.UsePadding = false;
            this.StatusCode.StylePriority.UseTextAlignment = false;
            this.StatusCode.Text = "Status code";
            this.StatusCode.TextAlignment = TextAlignment.MiddleCenter;
            this.StatusCode.Weight = 0.1701020711460983D;
            // 
            // LastRunReleaseName
            // 
            this.LastRunReleaseName.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
            this.LastRunReleaseName.ForeColor = Color.Black;
            this.LastRunReleaseName.Name = "LastRunReleaseName";
            this.LastRunReleaseName.Padding = new PaddingInfo(5, 5, 0, 0, 100F);
            this.LastRunReleaseName.StylePriority.UseFont = false;
            this.LastRunReleaseName.StylePriority.UseForeColor = false;
            this.LastRunReleaseName.StylePriority.UsePadding = false;
            this.LastRunReleaseName.StylePriority.UseTextAlignment = false;
            this.LastRunReleaseName.Text = "Last Run Release Name";
            this.LastRunReleaseName.TextAlignment = TextAlignment.MiddleCenter;
            this.LastRunReleaseName.Weight = 0.1701020711460983D;
            // 
            // LastRunStatus
            // 
            this.LastRunStatus.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
            this.LastRunStatus.ForeColor = Color.Black;
            this.LastRunStatus.Name = "LastRunStatus";
            this.LastRunStatus.Padding = new PaddingInfo(5, 5, 0, 0, 100F);
            this.LastRunStatus.StylePriority.UseFont = false;
            this.LastRunStatus.StylePriority.UseForeColor = false;
            this.LastRunStatus.StylePriority.UsePadding = false;
            this.LastRunStatus.StylePriority.UseTextAlignment = false;
            this.LastRunStatus.Text = "Last Run Status";
            this.LastRunStatus.TextAlignment = TextAlignment.MiddleCenter;
            this.LastRunStatus.Weight = 0.17695927211430146D;
            // 
            // StatusCodeCell
            // 
            this.StatusCodeCell.BackColor = Color.White;
            this.StatusCodeCell.BorderColor = Color.FromArgb(107, 107, 107);
            this.StatusCodeCell.Borders = BorderSide.None;
            this.StatusCodeCell.Font = new System.Drawing.Font("Verdana", 9.75f);
            this.StatusCodeCell.ForeColor = Color.Black;
            this.StatusCodeCell.Name = "StatusCodeCell";
            this.StatusCodeCell.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.StatusCodeCell.StylePriority.UseBackColor = false;
            this.StatusCodeCell.StylePriority.UseBorderColor = false;
            this.StatusCodeCell.StylePriority.UseBorders = false;
            this.StatusCodeCell.StylePriority.UseFont = false;
            this.StatusCodeCell.StylePriority.UseForeColor = false;
            this.StatusCodeCell.StylePriority.UsePadding = false;
            this.StatusCodeCell.StylePriority.UseTextAlignment = false;
            this.StatusCodeCell.Text = "StatusCodeCell";
            this.StatusCodeCell.TextAlignment = TextAlignment.MiddleCenter;
            this.StatusCodeCell.Weight = 0.9642726217252977D;
            // 
            // LastRunReleaseNameCell
            // 
            this.LastRunReleaseNameCell.BackColor = Color.White;
            this.LastRunReleaseNameCell.BorderColor = Color.FromArgb(107, 107, 107);
            this.LastRunReleaseNameCell.Borders = BorderSide.None;
            this.LastRunReleaseNameCell.Font = new System.Drawing.Font("Verdana", 9.75f);
            this.LastRunReleaseNameCell.ForeColor = Color.Black;
            this.LastRunReleaseNameCell.Name = "LastRunReleaseNameCell";
            this.LastRunReleaseNameCell.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.LastRunReleaseNameCell.StylePriority.UseBackColor = false;
            this.LastRunReleaseNameCell.StylePriority.UseBorderColor = false;
            this.LastRunReleaseNameCell.StylePriority.UseBorders = false;
            this.LastRunReleaseNameCell.StylePriority.UseFont = false;
            this.LastRunReleaseNameCell.StylePriority.UseForeColor = false;
            this.LastRunReleaseNameCell.StylePriority.UsePadding = false;
            this.LastRunReleaseNameCell.StylePriority.UseTextAlignment = false;
            this.LastRunReleaseNameCell.Text = "LastRunReleaseNameCell";
            this.LastRunReleaseNameCell.TextAlignment = TextAlignment.MiddleCenter;
            this.LastRunReleaseNameCell.Weight = 0.9642726217252977D;
            // 
            // LastRunStatusCell
            // 
            this.LastRunStatusCell.BackColor = Color.White;
            this.LastRunStatusCell.BorderColor = Color.FromArgb(107, 107, 107);
            this.LastRunStatusCell.Borders = BorderSide.None;
            this.LastRunStatusCell.Font = new System.Drawing.Font("Verdana", 9.75f);
            this.LastRunStatusCell.ForeColor = Color.Black;
            this.LastRunStatusCell.Name = "LastRunStatusCell";
            this.LastRunStatusCell.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.LastRunStatusCell.StylePriority.UseBackColor = false;
            this.LastRunStatusCell.StylePriority.UseBorderColor = false;
            this.LastRunStatusCell.StylePriority.UseBorders = false;
            this.LastRunStatusCell.StylePriority.UseFont = false;
            this.LastRunStatusCell.StylePriority.UseForeColor = false;
            this.LastRunStatusCell.StylePriority.UsePadding = false;
            this.LastRunStatusCell.StylePriority.UseTextAlignment = false;
            this.LastRunStatusCell.Text = "LastRunStatusCell";
            this.LastRunStatusCell.TextAlignment = TextAlignment.MiddleCenter;
            this.LastRunStatusCell.Weight = 1.0031427365560992D;
            // 
            // AdHocLinkedTestSetsOfRequirements
            // 
            this.Bands.AddRange(new Band[] { this.Detail, this.GroupHeader1 });
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.2";
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
