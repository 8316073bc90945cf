namespace ReportEngine.Reports.LinkedItems
{
    partial class AdHocLinkedProjectTasks
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.StatusCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.PctComplete = new DevExpress.XtraReports.UI.XRTableCell();
            this.AssignedTo = new DevExpress.XtraReports.UI.XRTableCell();
            this.StatusCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.PctCompleteCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.AssignedToCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.48602F, 4.999987F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Agile Tasks:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48604F, 16.99999F);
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
            this.linkedItemDetailTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48801F, 0F);
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(897.51F, 42F);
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
            this.PctComplete,
            this.AssignedTo});
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.AssignedTo, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.PctComplete, 0);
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
            this.PctCompleteCell,
            this.AssignedToCell});
            this.linkedItemDetailRow.Controls.SetChildIndex(this.AssignedToCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.PctCompleteCell, 0);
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
            this.StatusCode.Weight = 0.18690312146215943D;
            // 
            // PctComplete
            // 
            this.PctComplete.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.PctComplete.ForeColor = System.Drawing.Color.Black;
            this.PctComplete.Name = "PctComplete";
            this.PctComplete.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.PctComplete.StylePriority.UseFont = false;
            this.PctComplete.StylePriority.UseForeColor = false;
            this.PctComplete.StylePriority.UsePadding = false;
            this.PctComplete.StylePriority.UseTextAlignment = false;
            this.PctComplete.Text = "% Complete";
            this.PctComplete.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.PctComplete.Weight = 0.1443403478502373D;
            // 
            // AssignedTo
            // 
            this.AssignedTo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.AssignedTo.ForeColor = System.Drawing.Color.Black;
            this.AssignedTo.Name = "AssignedTo";
            this.AssignedTo.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.AssignedTo.StylePriority.UseFont = false;
            this.AssignedTo.StylePriority.UseForeColor = false;
            this.AssignedTo.StylePriority.UsePadding = false;
            this.AssignedTo.StylePriority.UseTextAlignment = false;
            this.AssignedTo.Text = "Assigned To";
            this.AssignedTo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.AssignedTo.Weight = 0.1859199468747207D;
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
            this.StatusCodeCell.Weight = 1.0595142467913252D;
            // 
            // PctCompleteCell
            // 
            this.PctCompleteCell.BackColor = System.Drawing.Color.White;
            this.PctCompleteCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.PctCompleteCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.PctCompleteCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.PctCompleteCell.ForeColor = System.Drawing.Color.Black;
            this.PctCompleteCell.Name = "PctCompleteCell";
            this.PctCompleteCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.PctCompleteCell.StylePriority.UseBackColor = false;
            this.PctCompleteCell.StylePriority.UseBorderColor = false;
            this.PctCompleteCell.StylePriority.UseBorders = false;
            this.PctCompleteCell.StylePriority.UseFont = false;
            this.PctCompleteCell.StylePriority.UseForeColor = false;
            this.PctCompleteCell.StylePriority.UsePadding = false;
            this.PctCompleteCell.StylePriority.UseTextAlignment = false;
            this.PctCompleteCell.Text = "PctCompleteCell";
            this.PctCompleteCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.PctCompleteCell.Weight = 0.818233732043503D;
            // 
            // AssignedToCell
            // 
            this.AssignedToCell.BackColor = System.Drawing.Color.White;
            this.AssignedToCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.AssignedToCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.AssignedToCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.AssignedToCell.ForeColor = System.Drawing.Color.Black;
            this.AssignedToCell.Name = "AssignedToCell";
            this.AssignedToCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.AssignedToCell.StylePriority.UseBackColor = false;
            this.AssignedToCell.StylePriority.UseBorderColor = false;
            this.AssignedToCell.StylePriority.UseBorders = false;
            this.AssignedToCell.StylePriority.UseFont = false;
            this.AssignedToCell.StylePriority.UseForeColor = false;
            this.AssignedToCell.StylePriority.UsePadding = false;
            this.AssignedToCell.StylePriority.UseTextAlignment = false;
            this.AssignedToCell.Text = "AssignedToCell";
            this.AssignedToCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.AssignedToCell.Weight = 1.053939632228638D;
            // 
            // AdHocLinkedProjectTasks
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.GroupHeader1});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.2";
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.XRTableCell StatusCode;
        private DevExpress.XtraReports.UI.XRTableCell StatusCodeCell;
        private DevExpress.XtraReports.UI.XRTableCell PctComplete;
        private DevExpress.XtraReports.UI.XRTableCell PctCompleteCell;
        private DevExpress.XtraReports.UI.XRTableCell AssignedTo;
        private DevExpress.XtraReports.UI.XRTableCell AssignedToCell;
    }
}
