/*
 * Builds a sub-report of linked requirements on the shared linked-item layout from
 * AdHocLinkedBase, adding status code, owner name and assigned-to columns beside the inherited id
 * and title. InitializeComponent creates and styles the cells first, then the constructor binds
 * each detail cell to a field of the current data row. With an empty data source nothing prints.
 */
namespace ReportEngine.Reports.LinkedItems
{
    public class AdHocLinkedRequirements : AdHocLinkedBase
    {
        public AdHocLinkedRequirements()
        {
            // Must run before the bindings below, because the three extra detail cells are created
            // inside it and are null until then.
            InitializeComponent();
            // The format string puts a hash before the bound id, so an Id of 42 prints as #42.
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            linkedItemTitleCell.DataBindings.Add("Text", null, "Title");
            StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            OwnerNameCell.DataBindings.Add("Text", null, "OwnerName");
            AssignedToCell.DataBindings.Add("Text", null, "AssignedTo");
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
            this.StatusCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.OwnerName = new DevExpress.XtraReports.UI.XRTableCell();
            this.AssignedTo = new DevExpress.XtraReports.UI.XRTableCell();
            this.StatusCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.OwnerNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.AssignedToCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.48801F, 5.000003F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Requirements:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48805F, 17.00001F);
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
            this.Detail.HeightF = 42F;
            this.GroupHeader1.HeightF = 42F;
            this.xrPanel5.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel5.StylePriority.UsePadding = false;
            this.linkedItemHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.StatusCode,
            this.OwnerName,
            this.AssignedTo});
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.AssignedTo, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.OwnerName, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.StatusCode, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedTitle, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.LinkedId, 0);
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            this.linkedItemDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.StatusCodeCell,
            this.OwnerNameCell,
            this.AssignedToCell});
            this.linkedItemDetailRow.Controls.SetChildIndex(this.AssignedToCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.OwnerNameCell, 0);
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
            this.StatusCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.StatusCode.Weight = 0.17122203551444082D;
            // 
            // OwnerName
            // 
            this.OwnerName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.OwnerName.ForeColor = System.Drawing.Color.Black;
            this.OwnerName.Name = "OwnerName";
            this.OwnerName.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.OwnerName.StylePriority.UseFont = false;
            this.OwnerName.StylePriority.UseForeColor = false;
            this.OwnerName.StylePriority.UsePadding = false;
            this.OwnerName.StylePriority.UseTextAlignment = false;
            this.OwnerName.Text = "Owner name";
            this.OwnerName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.OwnerName.Weight = 0.18802314455904012D;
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
            this.AssignedTo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.AssignedTo.Weight = 0.15791832381447704D;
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
            this.StatusCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.StatusCodeCell.Weight = 0.9706211913820744D;
            // 
            // OwnerNameCell
            // 
            this.OwnerNameCell.BackColor = System.Drawing.Color.White;
            this.OwnerNameCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.OwnerNameCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.OwnerNameCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.OwnerNameCell.ForeColor = System.Drawing.Color.Black;
            this.OwnerNameCell.Name = "OwnerNameCell";
            this.OwnerNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.OwnerNameCell.StylePriority.UseBackColor = false;
            this.OwnerNameCell.StylePriority.UseBorderColor = false;
            this.OwnerNameCell.StylePriority.UseBorders = false;
            this.OwnerNameCell.StylePriority.UseFont = false;
            this.OwnerNameCell.StylePriority.UseForeColor = false;
            this.OwnerNameCell.StylePriority.UsePadding = false;
            this.OwnerNameCell.StylePriority.UseTextAlignment = false;
            this.OwnerNameCell.Text = "OwnerNameCell";
            this.OwnerNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.OwnerNameCell.Weight = 1.0658620785929414D;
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
            this.AssignedToCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.AssignedToCell.Weight = 0.8952048869271727D;
            // 
            // AdHocLinkedRequirements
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
        private DevExpress.XtraReports.UI.XRTableCell OwnerName;
        private DevExpress.XtraReports.UI.XRTableCell AssignedTo;
        private DevExpress.XtraReports.UI.XRTableCell StatusCodeCell;
        private DevExpress.XtraReports.UI.XRTableCell OwnerNameCell;
        private DevExpress.XtraReports.UI.XRTableCell AssignedToCell;
    }
}
