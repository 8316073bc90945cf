/*
 * Reuses the shared linked-item layout with only its inherited id and title columns, under the
 * heading "Linked Test Configurations:", and sets new weights for those columns. As in the
 * requirements report, nothing prints when the data source is empty.
 */
namespace ReportEngine.Reports.LinkedItems
{
    public class AdHocLinkedTestConfigurations : AdHocLinkedBase
    {
        public AdHocLinkedTestConfigurations()
        {
            InitializeComponent();
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            // The title column shows the row's ConfigurationName field, while the id above keeps
            // the hash prefix, so Id 7 prints as #7.
            linkedItemTitleCell.DataBindings.Add("Text", null, "ConfigurationName");
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 5.000003F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Test Configurations:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48797F, 17.00001F);
            this.linkedItemHeaderTable.SizeF = new System.Drawing.SizeF(897.512F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            this.LinkedTitle.Weight = 0.86647676831882161D;
            // 
            // linkedItemDetailTable
            // 
            this.linkedItemDetailTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.492F, 0F);
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(897.51F, 42F);
            this.linkedItemTitleCell.StylePriority.UseBackColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorderColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorders = false;
            this.linkedItemTitleCell.StylePriority.UseFont = false;
            this.linkedItemTitleCell.StylePriority.UseForeColor = false;
            this.linkedItemTitleCell.StylePriority.UsePadding = false;
            this.linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            this.linkedItemTitleCell.Weight = 4.9118693715171595D;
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
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            // 
            // AdHocLinkedTestConfigurations
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.GroupHeader1});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "15.2";
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
