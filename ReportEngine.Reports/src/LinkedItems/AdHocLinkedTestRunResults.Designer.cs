namespace ReportEngine.Reports.LinkedItems {
    
    public class AdHocLinkedTestRunResults : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrPanel6 = new DevExpress.XtraReports.UI.XRPanel();
            this.linkedItemDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.linkedItemDetailRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.StepSeqCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepStatusCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepTitleCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepExpectedResultCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepActualResultCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrPanel5 = new DevExpress.XtraReports.UI.XRPanel();
            this.linkedItemHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            this.linkedItemHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.StepSeq = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepStatus = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepTitle = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepExpectedResult = new DevExpress.XtraReports.UI.XRTableCell();
            this.StepActualResult = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel6});
            this.Detail.HeightF = 42F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPanel6
            // 
            this.xrPanel6.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.xrPanel6.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedItemDetailTable});
            this.xrPanel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel6.Name = "xrPanel6";
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            // 
            // linkedItemDetailTable
            // 
            this.linkedItemDetailTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 0F);
            this.linkedItemDetailTable.Name = "linkedItemDetailTable";
            this.linkedItemDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.linkedItemDetailRow});
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(897.5099F, 42F);
            // 
            // linkedItemDetailRow
            // 
            this.linkedItemDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.StepSeqCell,
            this.StepStatusCell,
            this.StepTitleCell,
            this.StepExpectedResultCell,
            this.StepActualResultCell});
            this.linkedItemDetailRow.Name = "linkedItemDetailRow";
            this.linkedItemDetailRow.Weight = 1.6800000000000002D;
            // 
            // StepSeqCell
            // 
            this.StepSeqCell.BackColor = System.Drawing.Color.White;
            this.StepSeqCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StepSeqCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.StepSeqCell.CanGrow = false;
            this.StepSeqCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StepSeqCell.ForeColor = System.Drawing.Color.Black;
            this.StepSeqCell.Name = "StepSeqCell";
            this.StepSeqCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StepSeqCell.StylePriority.UseBackColor = false;
            this.StepSeqCell.StylePriority.UseBorderColor = false;
            this.StepSeqCell.StylePriority.UseBorders = false;
            this.StepSeqCell.StylePriority.UseFont = false;
            this.StepSeqCell.StylePriority.UseForeColor = false;
            this.StepSeqCell.StylePriority.UsePadding = false;
            this.StepSeqCell.StylePriority.UseTextAlignment = false;
            this.StepSeqCell.Text = "StepSeqCell";
            this.StepSeqCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepSeqCell.TextTrimming = System.Drawing.StringTrimming.Word;
            this.StepSeqCell.Weight = 0.30477321419815645D;
            // 
            // StepStatusCell
            // 
            this.StepStatusCell.BackColor = System.Drawing.Color.White;
            this.StepStatusCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StepStatusCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.StepStatusCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StepStatusCell.ForeColor = System.Drawing.Color.Black;
            this.StepStatusCell.Multiline = true;
            this.StepStatusCell.Name = "StepStatusCell";
            this.StepStatusCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StepStatusCell.StylePriority.UseBackColor = false;
            this.StepStatusCell.StylePriority.UseBorderColor = false;
            this.StepStatusCell.StylePriority.UseBorders = false;
            this.StepStatusCell.StylePriority.UseFont = false;
            this.StepStatusCell.StylePriority.UseForeColor = false;
            this.StepStatusCell.StylePriority.UsePadding = false;
            this.StepStatusCell.StylePriority.UseTextAlignment = false;
            this.StepStatusCell.Text = "StepStatusCell";
            this.StepStatusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepStatusCell.Weight = 1.2190924847550102D;
            // 
            // StepTitleCell
            // 
            this.StepTitleCell.BackColor = System.Drawing.Color.White;
            this.StepTitleCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StepTitleCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.StepTitleCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StepTitleCell.ForeColor = System.Drawing.Color.Black;
            this.StepTitleCell.Multiline = true;
            this.StepTitleCell.Name = "StepTitleCell";
            this.StepTitleCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StepTitleCell.StylePriority.UseBackColor = false;
            this.StepTitleCell.StylePriority.UseBorderColor = false;
            this.StepTitleCell.StylePriority.UseBorders = false;
            this.StepTitleCell.StylePriority.UseFont = false;
            this.StepTitleCell.StylePriority.UseForeColor = false;
            this.StepTitleCell.StylePriority.UsePadding = false;
            this.StepTitleCell.StylePriority.UseTextAlignment = false;
            this.StepTitleCell.Text = "StepTitleCell";
            this.StepTitleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepTitleCell.Weight = 1.2190924847550102D;
            // 
            // StepExpectedResultCell
            // 
            this.StepExpectedResultCell.BackColor = System.Drawing.Color.White;
            this.StepExpectedResultCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StepExpectedResultCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.StepExpectedResultCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StepExpectedResultCell.ForeColor = System.Drawing.Color.Black;
            this.StepExpectedResultCell.Multiline = true;
            this.StepExpectedResultCell.Name = "StepExpectedResultCell";
            this.StepExpectedResultCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StepExpectedResultCell.StylePriority.UseBackColor = false;
            this.StepExpectedResultCell.StylePriority.UseBorderColor = false;
            this.StepExpectedResultCell.StylePriority.UseBorders = false;
            this.StepExpectedResultCell.StylePriority.UseFont = false;
            this.StepExpectedResultCell.StylePriority.UseForeColor = false;
            this.StepExpectedResultCell.StylePriority.UsePadding = false;
            this.StepExpectedResultCell.StylePriority.UseTextAlignment = false;
            this.StepExpectedResultCell.Text = "StepExpectedResultCell";
            this.StepExpectedResultCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepExpectedResultCell.Weight = 1.3638608776119794D;
            // 
            // StepActualResultCell
            // 
            this.StepActualResultCell.BackColor = System.Drawing.Color.White;
            this.StepActualResultCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StepActualResultCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.StepActualResultCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StepActualResultCell.ForeColor = System.Drawing.Color.Black;
            this.StepActualResultCell.Multiline = true;
            this.StepActualResultCell.Name = "StepActualResultCell";
            this.StepActualResultCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.StepActualResultCell.StylePriority.UseBackColor = false;
            this.StepActualResultCell.StylePriority.UseBorderColor = false;
            this.StepActualResultCell.StylePriority.UseBorders = false;
            this.StepActualResultCell.StylePriority.UseFont = false;
            this.StepActualResultCell.StylePriority.UseForeColor = false;
            this.StepActualResultCell.StylePriority.UsePadding = false;
            this.StepActualResultCell.StylePriority.UseTextAlignment = false;
            this.StepActualResultCell.Text = "StepActualResultCell";
            this.StepActualResultCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepActualResultCell.Weight = 1.3639204036303774D;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 50F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel5});
            this.GroupHeader1.HeightF = 42F;
            this.GroupHeader1.KeepTogether = true;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // xrPanel5
            // 
            this.xrPanel5.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.xrPanel5.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedItemHeaderTable,
            this.xrLabel1});
            this.xrPanel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel5.Name = "xrPanel5";
            this.xrPanel5.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel5.StylePriority.UsePadding = false;
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.linkedItemHeaderTable.BackColor = System.Drawing.Color.White;
            this.linkedItemHeaderTable.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 17F);
            this.linkedItemHeaderTable.Name = "linkedItemHeaderTable";
            this.linkedItemHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.linkedItemHeaderRow});
            this.linkedItemHeaderTable.SizeF = new System.Drawing.SizeF(897.5099F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            // 
            // linkedItemHeaderRow
            // 
            this.linkedItemHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.StepSeq,
            this.StepStatus,
            this.StepTitle,
            this.StepExpectedResult,
            this.StepActualResult});
            this.linkedItemHeaderRow.Name = "linkedItemHeaderRow";
            this.linkedItemHeaderRow.Weight = 1D;
            // 
            // StepSeq
            // 
            this.StepSeq.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.StepSeq.ForeColor = System.Drawing.Color.Black;
            this.StepSeq.Name = "StepSeq";
            this.StepSeq.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StepSeq.StylePriority.UseFont = false;
            this.StepSeq.StylePriority.UseForeColor = false;
            this.StepSeq.StylePriority.UsePadding = false;
            this.StepSeq.StylePriority.UseTextAlignment = false;
            this.StepSeq.Text = "Seq";
            this.StepSeq.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepSeq.Weight = 0.053763438564641094D;
            // 
            // StepStatus
            // 
            this.StepStatus.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.StepStatus.ForeColor = System.Drawing.Color.Black;
            this.StepStatus.Name = "StepStatus";
            this.StepStatus.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StepStatus.StylePriority.UseFont = false;
            this.StepStatus.StylePriority.UseForeColor = false;
            this.StepStatus.StylePriority.UsePadding = false;
            this.StepStatus.StylePriority.UseTextAlignment = false;
            this.StepStatus.Text = "Status";
            this.StepStatus.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepStatus.Weight = 0.21505375645222585D;
            // 
            // StepTitle
            // 
            this.StepTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.StepTitle.ForeColor = System.Drawing.Color.Black;
            this.StepTitle.Multiline = true;
            this.StepTitle.Name = "StepTitle";
            this.StepTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StepTitle.StylePriority.UseFont = false;
            this.StepTitle.StylePriority.UseForeColor = false;
            this.StepTitle.StylePriority.UsePadding = false;
            this.StepTitle.StylePriority.UseTextAlignment = false;
            this.StepTitle.Text = "Step";
            this.StepTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepTitle.Weight = 0.2150537545994614D;
            // 
            // StepExpectedResult
            // 
            this.StepExpectedResult.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.StepExpectedResult.ForeColor = System.Drawing.Color.Black;
            this.StepExpectedResult.Multiline = true;
            this.StepExpectedResult.Name = "StepExpectedResult";
            this.StepExpectedResult.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StepExpectedResult.StylePriority.UseFont = false;
            this.StepExpectedResult.StylePriority.UseForeColor = false;
            this.StepExpectedResult.StylePriority.UsePadding = false;
            this.StepExpectedResult.StylePriority.UseTextAlignment = false;
            this.StepExpectedResult.Text = "Expected Result";
            this.StepExpectedResult.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepExpectedResult.Weight = 0.24059138961449952D;
            // 
            // StepActualResult
            // 
            this.StepActualResult.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.StepActualResult.ForeColor = System.Drawing.Color.Black;
            this.StepActualResult.Multiline = true;
            this.StepActualResult.Name = "StepActualResult";
            this.StepActualResult.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.StepActualResult.StylePriority.UseFont = false;
            this.StepActualResult.StylePriority.UseForeColor = false;
            this.StepActualResult.StylePriority.UsePadding = false;
            this.StepActualResult.StylePriority.UseTextAlignment = false;
            this.StepActualResult.Text = "Actual Result";
            this.StepActualResult.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.StepActualResult.Weight = 0.24060207076627874D;
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right))));
            this.xrLabel1.BackColor = System.Drawing.Color.White;
            this.xrLabel1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabel1.ForeColor = System.Drawing.Color.Black;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 5F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.51F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Test Run Steps:";
            // 
            // AdHocLinkedTestRunResults
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1});
            this.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 50);
            this.PageHeight = 2000;
            this.PageWidth = 950;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.2";
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        public AdHocLinkedTestRunResults() {
            InitializeComponent();
            StepSeqCell.DataBindings.Add("Text", null, "Seq");
            StepStatusCell.DataBindings.Add("Text", null, "Status");
            StepTitleCell.DataBindings.Add("Text", null, "Step");
            StepExpectedResultCell.DataBindings.Add("Text", null, "ExpectedResult");
            StepActualResultCell.DataBindings.Add("Text", null, "ActualResult");
        }
        
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRTableCell StepSeq;
        private DevExpress.XtraReports.UI.XRTableCell StepTitle;
        private DevExpress.XtraReports.UI.XRTableCell StepExpectedResult;
        private DevExpress.XtraReports.UI.XRTableCell StepActualResult;
        private DevExpress.XtraReports.UI.XRTableCell StepStatusCell;
        private DevExpress.XtraReports.UI.XRTableCell StepSeqCell;
        private DevExpress.XtraReports.UI.XRTableCell StepTitleCell;
        private DevExpress.XtraReports.UI.XRTableCell StepExpectedResultCell;
        private DevExpress.XtraReports.UI.XRTableCell StepActualResultCell;
        private DevExpress.XtraReports.UI.XRTable linkedItemHeaderTable;
        private DevExpress.XtraReports.UI.XRTableCell StepStatus;
        private DevExpress.XtraReports.UI.XRTable linkedItemDetailTable;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRPanel xrPanel5;
        private DevExpress.XtraReports.UI.XRTableRow linkedItemHeaderRow;
        private DevExpress.XtraReports.UI.XRPanel xrPanel6;
        private DevExpress.XtraReports.UI.XRTableRow linkedItemDetailRow;
    }
}
