/*
 * Extends the inherited linked-items report with three extra columns (status code, last run
 * release name, last run status), adding header captions and data-bound detail cells to the base
 * header and detail rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports.LinkedItems
{
    public class AdHocLinkedTestSets : AdHocLinkedBase
    {
        public AdHocLinkedTestSets()
        {
            // Must run first, because it creates the three detail cells that the bindings below
            // attach to.
            InitializeComponent();

            // The "#{0}" format prefixes the Id, so an Id of 42 prints as "#42".
            base.linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            base.linkedItemTitleCell.DataBindings.Add("Text", null, "Title");
            this.StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            this.LastRunReleaseNameCell.DataBindings.Add("Text", null, "LastRunReleaseName");
            this.LastRunStatusCell.DataBindings.Add("Text", null, "LastRunStatus");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private XRTableCell StatusCode;
        private XRTableCell LastRunReleaseName;
        private XRTableCell LastRunStatus;
        private XRTableCell StatusCodeCell;
        private XRTableCell LastRunReleaseNameCell;
        private XRTableCell LastRunStatusCell;
        /// <summary>
        /// PrintOnEmptyDataSource is false here, so the report prints nothing when there are no
        /// linked rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.StatusCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.LastRunReleaseName = new DevExpress.XtraReports.UI.XRTableCell();
            this.LastRunStatus = new DevExpress.XtraReports.UI.XRTableCell();
            this.StatusCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LastRunReleaseNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LastRunStatusCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 4.999987F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Test Sets:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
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
            this.linkedItemDetailTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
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
            // 
            // Detail
            // 
            this.Detail.HeightF = 42F;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.HeightF = 42F;
            // 
            // xrPanel5
            // 
            this.xrPanel5.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel5.StylePriority.UsePadding = false;
            // 
            // linkedItemHeaderRow
            // 
            this.linkedItemHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.StatusCode,
            this.LastRunReleaseName,
            this.LastRunStatus});
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LastRunStatus, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LastRunReleaseName, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.StatusCode, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedTitle, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedId, 0);
            // 
            // xrPanel6
            // 
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            // 
            // linkedItemDetailRow
            // 
            this.linkedItemDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.StatusCodeCell,
            this.LastRunReleaseNameCell,
            this.LastRunStatusCell});
            this.linkedItemDetailRow.Controls.SetChildIndex(this.LastRunStatusCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.LastRunReleaseNameCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.StatusCodeCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.linkedItemTitleCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.linkedItemIdCell, 0);
            // 
            // StatusCode
            // 
            this.StatusCode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.StatusCode.ForeColor = System.Drawing.Color.Black;
            this.StatusCode.Name = "StatusCode";
            this.StatusCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StatusCode.StylePriority.UseFont = false;
            this.StatusCode.StylePriority.UseForeColor = false;
            this.StatusCode.StylePriority.UsePadding = false;
            this.StatusCode.StylePriority.UseTextAlignment = false;
            this.StatusCode.Text = "Status code";
            this.StatusCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StatusCode.Weight = 0.17010207114609832D;
            // 
            // LastRunReleaseName
            // 
            this.LastRunReleaseName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LastRunReleaseName.ForeColor = System.Drawing.Color.Black;
            this.LastRunReleaseName.Name = "LastRunReleaseName";
            this.LastRunReleaseName.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.LastRunReleaseName.StylePriority.UseFont = false;
            this.LastRunReleaseName.StylePriority.UseForeColor = false;
            this.LastRunReleaseName.StylePriority.UsePadding = false;
            this.LastRunReleaseName.StylePriority.UseTextAlignment = false;
            this.LastRunReleaseName.Text = "Last Run Release Name";
            this.LastRunReleaseName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.LastRunReleaseName.Weight = 0.17010207114609832D;
            // 
            // LastRunStatus
            // 
            this.LastRunStatus.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LastRunStatus.ForeColor = System.Drawing.Color.Black;
            this.LastRunStatus.Name = "LastRunStatus";
            this.LastRunStatus.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.LastRunStatus.StylePriority.UseFont = false;
            this.LastRunStatus.StylePriority.UseForeColor = false;
            this.LastRunStatus.StylePriority.UsePadding = false;
            this.LastRunStatus.StylePriority.UseTextAlignment = false;
            this.LastRunStatus.Text = "Last Run Status";
            this.LastRunStatus.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.LastRunStatus.Weight = 0.17695927211430146D;
            // 
            // StatusCodeCell
            // 
            this.StatusCodeCell.BackColor = System.Drawing.Color.White;
            this.StatusCodeCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StatusCodeCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.StatusCodeCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StatusCodeCell.ForeColor = System.Drawing.Color.Black;
            this.StatusCodeCell.Name = "StatusCodeCell";
            this.StatusCodeCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StatusCodeCell.StylePriority.UseBackColor = false;
            this.StatusCodeCell.StylePriority.UseBorderColor = false;
            this.StatusCodeCell.StylePriority.UseBorders = false;
            this.StatusCodeCell.StylePriority.UseFont = false;
            this.StatusCodeCell.StylePriority.UseForeColor = false;
            this.StatusCodeCell.StylePriority.UsePadding = false;
            this.StatusCodeCell.StylePriority.UseTextAlignment = false;
            this.StatusCodeCell.Text = "StatusCodeCell";
            this.StatusCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StatusCodeCell.Weight = 0.9642726217252977D;
            // 
            // LastRunReleaseNameCell
            // 
            this.LastRunReleaseNameCell.BackColor = System.Drawing.Color.White;
            this.LastRunReleaseNameCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.LastRunReleaseNameCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LastRunReleaseNameCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.LastRunReleaseNameCell.ForeColor = System.Drawing.Color.Black;
            this.LastRunReleaseNameCell.Name = "LastRunReleaseNameCell";
            this.LastRunReleaseNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.LastRunReleaseNameCell.StylePriority.UseBackColor = false;
            this.LastRunReleaseNameCell.StylePriority.UseBorderColor = false;
            this.LastRunReleaseNameCell.StylePriority.UseBorders = false;
            this.LastRunReleaseNameCell.StylePriority.UseFont = false;
            this.LastRunReleaseNameCell.StylePriority.UseForeColor = false;
            this.LastRunReleaseNameCell.StylePriority.UsePadding = false;
            this.LastRunReleaseNameCell.StylePriority.UseTextAlignment = false;
            this.LastRunReleaseNameCell.Text = "LastRunReleaseNameCell";
            this.LastRunReleaseNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.LastRunReleaseNameCell.Weight = 0.9642726217252977D;
            // 
            // LastRunStatusCell
            // 
            this.LastRunStatusCell.BackColor = System.Drawing.Color.White;
            this.LastRunStatusCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.LastRunStatusCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LastRunStatusCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.LastRunStatusCell.ForeColor = System.Drawing.Color.Black;
            this.LastRunStatusCell.Name = "LastRunStatusCell";
            this.LastRunStatusCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.LastRunStatusCell.StylePriority.UseBackColor = false;
            this.LastRunStatusCell.StylePriority.UseBorderColor = false;
            this.LastRunStatusCell.StylePriority.UseBorders = false;
            this.LastRunStatusCell.StylePriority.UseFont = false;
            this.LastRunStatusCell.StylePriority.UseForeColor = false;
            this.LastRunStatusCell.StylePriority.UsePadding = false;
            this.LastRunStatusCell.StylePriority.UseTextAlignment = false;
            this.LastRunStatusCell.Text = "LastRunStatusCell";
            this.LastRunStatusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.LastRunStatusCell.Weight = 1.0031427365560992D;
            // 
            // AdHocLinkedTestSets
            // 
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.2";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.GroupHeader1});
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
