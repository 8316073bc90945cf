namespace ReportEngine.Reports.LinkedItems
{
    partial class AdHocLinkedLists
    {
        private global::System.ComponentModel.IContainer components;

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
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            // xrLabel1
            this.xrLabel1.AnchorHorizontal = (global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left| global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right);
            this.xrLabel1.LocationFloat = new global::DevExpress.Utils.PointFloat(42.49001F, 4.999987F);
            this.xrLabel1.SizeF = new global::System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Lists:";
            
            // linkedItemHeaderTable
            this.linkedItemHeaderTable.AnchorHorizontal = (global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right);
            this.linkedItemHeaderTable.LocationFloat = new global::DevExpress.Utils.PointFloat(42.48801F, 16.99999F);
            this.linkedItemHeaderTable.SizeF = new global::System.Drawing.SizeF(897.512F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            
            // LinkedTitle
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            this.LinkedTitle.Weight = 0.86647676831882165;
            
            // linkedItemDetailTable
            this.linkedItemDetailTable.AnchorHorizontal = (global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | global::DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right);
            this.linkedItemDetailTable.LocationFloat = new global::DevExpress.Utils.PointFloat(42.49012F, 0F);
            this.linkedItemDetailTable.SizeF = new global::System.Drawing.SizeF(897.5099F, 42F);
            
            // linkedItemTitleCell
            this.linkedItemTitleCell.StylePriority.UseBackColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorderColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorders = false;
            this.linkedItemTitleCell.StylePriority.UseFont = false;
            this.linkedItemTitleCell.StylePriority.UseForeColor = false;
            this.linkedItemTitleCell.StylePriority.UsePadding = false;
            this.linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            this.linkedItemTitleCell.Weight = 4.9118689994795481;
            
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
            
            // xrPanel6
            this.xrPanel6.SizeF = new global::System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            
            this.Bands.AddRange(new global::DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.GroupHeader1});
            
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "15.2";
                                    
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
