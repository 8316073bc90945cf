namespace ReportEngine.Reports.LinkedItems
{
    partial class AdHocLinkedDefects
    {
        private global::System.ComponentModel.IContainer components;

        private global::DevExpress.XtraReports.UI.XRTableCell StatusCode;
        private global::DevExpress.XtraReports.UI.XRTableCell PriorityCode;
        private global::DevExpress.XtraReports.UI.XRTableCell AssignedTo;
        private global::DevExpress.XtraReports.UI.XRTableCell StatusCodeCell;
        private global::DevExpress.XtraReports.UI.XRTableCell PriorityCell;
        private global::DevExpress.XtraReports.UI.XRTableCell AssignedToCell;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.StatusCode = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.PriorityCode = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.AssignedTo = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.StatusCodeCell = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.PriorityCell = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.AssignedToCell = new global::DevExpress.XtraReports.UI.XRTableCell();
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            
            // xrLabel1
            this.xrLabel1.AnchorHorizontal = (global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right);
            this.xrLabel1.LocationFloat = new global::DevExpress.Utils.PointFloat(42.48998F, 4.999987F);
            this.xrLabel1.SizeF = new global::System.Drawing.SizeF(897.5119F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Defects:";
            
            // linkedItemHeaderTable
            this.linkedItemHeaderTable.AnchorHorizontal = (global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right);
            this.linkedItemHeaderTable.LocationFloat = new global::DevExpress.Utils.PointFloat(42.48998F, 16.99999F);
            this.linkedItemHeaderTable.SizeF = new global::System.Drawing.SizeF(897.5119F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            
            // LinkedTitle
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            
            // linkedItemDetailTable
            this.linkedItemDetailTable.AnchorHorizontal = (global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right);
            this.linkedItemDetailTable.LocationFloat = new global::DevExpress.Utils.PointFloat(42.48998F, 0F);
            this.linkedItemDetailTable.SizeF = new global::System.Drawing.SizeF(897.51F, 42F);
            
            // linkedItemTitleCell
            this.linkedItemTitleCell.StylePriority.UseBackColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorderColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorders = false;
            this.linkedItemTitleCell.StylePriority.UseFont = false;
            this.linkedItemTitleCell.StylePriority.UseForeColor = false;
            this.linkedItemTitleCell.StylePriority.UsePadding = false;
            this.linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            
            // linkedItemIdCell
            this.linkedItemIdCell.StylePriority.UseBackColor = false;
            this.linkedItemIdCell.StylePriority.UseBorderColor = false;
            this.linkedItemIdCell.StylePriority.UseBorders = false;
            this.linkedItemIdCell.StylePriority.UseFont = false;
            this.linkedItemIdCell.StylePriority.UseForeColor = false;
            this.linkedItemIdCell.StylePriority.UsePadding = false;
            this.linkedItemIdCell.StylePriority.UseTextAlignment = false;
            
            // LinkedId
            this.LinkedId.StylePriority.UseFont = false;
            this.LinkedId.StylePriority.UseForeColor = false;
            this.LinkedId.StylePriority.UsePadding = false;
            this.LinkedId.StylePriority.UseTextAlignment = false;
            
            // Detail
            this.Detail.HeightF = 42F;
            
            // GroupHeader1
            this.GroupHeader1.HeightF = 42F;
            
            // xrPanel5
            this.xrPanel5.SizeF = new global::System.Drawing.SizeF(950F, 42F);
            this.xrPanel5.StylePriority.UsePadding = false;
            
            // linkedItemHeaderRow
            this.linkedItemHeaderRow.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.StatusCode,
            this.PriorityCode,
            this.AssignedTo});
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.AssignedTo, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.PriorityCode, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.StatusCode, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedTitle, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedId, 0);
            
            // xrPanel6
            this.xrPanel6.SizeF = new global::System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            
            // linkedItemDetailRow
            this.linkedItemDetailRow.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.StatusCodeCell,
            this.PriorityCell,
            this.AssignedToCell});
            this.linkedItemDetailRow.Controls.SetChildIndex(this.AssignedToCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.PriorityCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.StatusCodeCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.linkedItemTitleCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.linkedItemIdCell, 0);
            
            // StatusCode
            this.StatusCode.Font = new global::System.Drawing.Font("Verdana", 9.75F, global::System.Drawing.FontStyle.Bold);
            this.StatusCode.ForeColor = global::System.Drawing.Color.Black;
            this.StatusCode.Name = "StatusCode";
            this.StatusCode.Padding = new global::DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StatusCode.StylePriority.UseFont = false;
            this.StatusCode.StylePriority.UseForeColor = false;
            this.StatusCode.StylePriority.UsePadding = false;
            this.StatusCode.StylePriority.UseTextAlignment = false;
            this.StatusCode.Text = "Status code";
            this.StatusCode.TextAlignment = global::DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.StatusCode.Weight = 0.17570244241598937;
            
            // PriorityCode
            this.PriorityCode.Font = new global::System.Drawing.Font("Verdana", 9.75F, global::System.Drawing.FontStyle.Bold);
            this.PriorityCode.ForeColor = global::System.Drawing.Color.Black;
            this.PriorityCode.Name = "PriorityCode";
            this.PriorityCode.Padding = new global::DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.PriorityCode.StylePriority.UseFont = false;
            this.PriorityCode.StylePriority.UseForeColor = false;
            this.PriorityCode.StylePriority.UsePadding = false;
            this.PriorityCode.StylePriority.UseTextAlignment = false;
            this.PriorityCode.Text = "Priority";
            this.PriorityCode.TextAlignment = global::DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.PriorityCode.Weight = 0.16226148533936957;
            
            // AssignedTo
            this.AssignedTo.Font = new global::System.Drawing.Font("Verdana", 9.75F, global::System.Drawing.FontStyle.Bold);
            this.AssignedTo.ForeColor = global::System.Drawing.Color.Black;
            this.AssignedTo.Name = "AssignedTo";
            this.AssignedTo.Padding = new global::DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.AssignedTo.StylePriority.UseFont = false;
            this.AssignedTo.StylePriority.UseForeColor = false;
            this.AssignedTo.StylePriority.UsePadding = false;
            this.AssignedTo.StylePriority.UseTextAlignment = false;
            this.AssignedTo.Text = "Assigned To";
            this.AssignedTo.TextAlignment = global::DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.AssignedTo.Weight = 0.17919936268226447;

            // StatusCodeCell
            this.StatusCodeCell.BackColor = global::System.Drawing.Color.White;
            this.StatusCodeCell.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StatusCodeCell.Borders = global::DevExpress.XtraPrinting.BorderSide.None;
            this.StatusCodeCell.Font = new global::System.Drawing.Font("Verdana", 9.75F);
            this.StatusCodeCell.ForeColor = global::System.Drawing.Color.Black;
            this.StatusCodeCell.Name = "StatusCodeCell";
            this.StatusCodeCell.Padding = new global::DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StatusCodeCell.StylePriority.UseBackColor = false;
            this.StatusCodeCell.StylePriority.UseBorderColor = false;
            this.StatusCodeCell.StylePriority.UseBorders = false;
            this.StatusCodeCell.StylePriority.UseFont = false;
            this.StatusCodeCell.StylePriority.UseForeColor = false;
            this.StatusCodeCell.StylePriority.UsePadding = false;
            this.StatusCodeCell.StylePriority.UseTextAlignment = false;
            this.StatusCodeCell.Text = "StatusCodeCell";
            this.StatusCodeCell.TextAlignment = global::DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.StatusCodeCell.Weight = 0.9960204501433034;

            // PriorityCell
            this.PriorityCell.BackColor = global::System.Drawing.Color.White;
            this.PriorityCell.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.PriorityCell.Borders = global::DevExpress.XtraPrinting.BorderSide.None;
            this.PriorityCell.Font = new global::System.Drawing.Font("Verdana", 9.75F);
            this.PriorityCell.ForeColor = global::System.Drawing.Color.Black;
            this.PriorityCell.Name = "PriorityCell";
            this.PriorityCell.Padding = new global::DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.PriorityCell.StylePriority.UseBackColor = false;
            this.PriorityCell.StylePriority.UseBorderColor = false;
            this.PriorityCell.StylePriority.UseBorders = false;
            this.PriorityCell.StylePriority.UseFont = false;
            this.PriorityCell.StylePriority.UseForeColor = false;
            this.PriorityCell.StylePriority.UsePadding = false;
            this.PriorityCell.StylePriority.UseTextAlignment = false;
            this.PriorityCell.Text = "PriorityCell";
            this.PriorityCell.TextAlignment = global::DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.PriorityCell.Weight = 0.919824641459942;

            // AssignedToCell
            this.AssignedToCell.BackColor = global::System.Drawing.Color.White;
            this.AssignedToCell.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.AssignedToCell.Borders = global::DevExpress.XtraPrinting.BorderSide.None;
            this.AssignedToCell.Font = new global::System.Drawing.Font("Verdana", 9.75F);
            this.AssignedToCell.ForeColor = global::System.Drawing.Color.Black;
            this.AssignedToCell.Name = "AssignedToCell";
            this.AssignedToCell.Padding = new global::DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.AssignedToCell.StylePriority.UseBackColor = false;
            this.AssignedToCell.StylePriority.UseBorderColor = false;
            this.AssignedToCell.StylePriority.UseBorders = false;
            this.AssignedToCell.StylePriority.UseFont = false;
            this.AssignedToCell.StylePriority.UseForeColor = false;
            this.AssignedToCell.StylePriority.UsePadding = false;
            this.AssignedToCell.StylePriority.UseTextAlignment = false;
            this.AssignedToCell.Text = "AssignedToCell";
            this.AssignedToCell.TextAlignment = global::DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.AssignedToCell.Weight = 1.0158425196683427;
            
            // AdHocLinkedDefects
            this.Bands.AddRange(new global::DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.GroupHeader1});
            
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.2";
                                    
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
