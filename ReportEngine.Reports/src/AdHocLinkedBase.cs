/*
 * Lays out a printable list of linked items: a header band with a "Linked Items:" caption over an
 * Id and Title table, then one detail band row per data record. Both bands share the same left
 * offset and width so their columns line up. The header band repeats on every page and is kept in
 * one piece. Before each id cell prints, its hyperlink is taken from the current data row, so
 * every id opens its own link in a new window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using ReportEngine.Entity;

namespace ReportEngine.Reports
{
    public class AdHocLinkedBase : XtraReport
    {
        private IContainer? components = null;
        private TopMarginBand TopMargin = null!;
        private BottomMarginBand BottomMargin = null!;
        public DevExpress.XtraReports.UI.XRLabel xrLabel1 = null!;
        public DevExpress.XtraReports.UI.XRTable linkedItemHeaderTable = null!;
        public DevExpress.XtraReports.UI.XRTableCell LinkedTitle = null!;
        public DevExpress.XtraReports.UI.XRTable linkedItemDetailTable = null!;
        public DevExpress.XtraReports.UI.XRTableCell linkedItemTitleCell = null!;
        public DevExpress.XtraReports.UI.XRTableCell linkedItemIdCell = null!;
        public DevExpress.XtraReports.UI.DetailBand Detail = null!;
        public DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1 = null!;
        public DevExpress.XtraReports.UI.XRTableCell LinkedId = null!;
        public DevExpress.XtraReports.UI.XRPanel xrPanel5 = null!;
        public DevExpress.XtraReports.UI.XRPanel xrPanel6 = null!;
        public DevExpress.XtraReports.UI.XRTableRow linkedItemHeaderRow = null!;
        public DevExpress.XtraReports.UI.XRTableRow linkedItemDetailRow = null!;

        public AdHocLinkedBase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs before each detail row prints, replacing the id cell's URL with the Link of the row
        /// the report is on.
        /// </summary>
        private void linkedItemIdCell_BeforePrint(object sender, PrintEventArgs e)
        {
            // The handler does nothing unless it is attached to a table cell.
            if (sender is not XRTableCell cell) return;
         
            // When the current row is not an IReportLinkedItem, the URL becomes null, so no link
            // is left over from the designer value or from an earlier row.
            IReportLinkedItem? linkedItem = this.GetCurrentRow() as IReportLinkedItem;
            cell.NavigateUrl = linkedItem?.Link;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container stays null unless designer components were added, so it is only
            // disposed when it was created and managed resources are being released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            xrPanel6 = new XRPanel();
            linkedItemDetailTable = new XRTable();
            linkedItemDetailRow = new XRTableRow();
            linkedItemIdCell = new XRTableCell();
            linkedItemTitleCell = new XRTableCell();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            GroupHeader1 = new GroupHeaderBand();
            xrPanel5 = new XRPanel();
            linkedItemHeaderTable = new XRTable();
            linkedItemHeaderRow = new XRTableRow();
            LinkedId = new XRTableCell();
            LinkedTitle = new XRTableCell();
            xrLabel1 = new XRLabel();
            ((System.ComponentModel.ISupportInitialize)linkedItemDetailTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)linkedItemHeaderTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrPanel6 });
            Detail.HeightF = 52F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPanel6
            // 
            xrPanel6.AnchorHorizontal = HorizontalAnchorStyles.Left | HorizontalAnchorStyles.Right;
            xrPanel6.BackColor = Color.DarkGray;
            xrPanel6.Controls.AddRange(new XRControl[] { linkedItemDetailTable });
            xrPanel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrPanel6.Name = "xrPanel6";
            xrPanel6.SizeF = new SizeF(950F, 52F);
            xrPanel6.StylePriority.UsePadding = false;
            // 
            // linkedItemDetailTable
            // 
            linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.49F, 5F);
            linkedItemDetailTable.Name = "linkedItemDetailTable";
            linkedItemDetailTable.Rows.AddRange(new XRTableRow[] { linkedItemDetailRow });
            linkedItemDetailTable.SizeF = new SizeF(416.5478F, 42F);
            // 
            // linkedItemDetailRow
            // 
            linkedItemDetailRow.Cells.AddRange(new XRTableCell[] { linkedItemIdCell, linkedItemTitleCell });
            linkedItemDetailRow.Name = "linkedItemDetailRow";
            linkedItemDetailRow.Weight = 1.6800000000000002;
            // 
            // linkedItemIdCell
            // 
            linkedItemIdCell.BackColor = Color.White;
            linkedItemIdCell.BorderColor = Color.FromArgb(107, 107, 107);
            linkedItemIdCell.Borders = BorderSide.None;
            linkedItemIdCell.Font = new Font("Verdana", 9.75F, FontStyle.Underline);
            linkedItemIdCell.ForeColor = Color.CornflowerBlue;
            linkedItemIdCell.Name = "linkedItemIdCell";
            linkedItemIdCell.NavigateUrl = "http://google.com";
            linkedItemIdCell.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            linkedItemIdCell.StylePriority.UseBackColor = false;
            linkedItemIdCell.StylePriority.UseBorderColor = false;
            linkedItemIdCell.StylePriority.UseBorders = false;
            linkedItemIdCell.StylePriority.UseFont = false;
            linkedItemIdCell.StylePriority.UseForeColor = false;
            linkedItemIdCell.StylePriority.UsePadding = false;
            linkedItemIdCell.StylePriority.UseTextAlignment = false;
            linkedItemIdCell.Target = "_blank";
            linkedItemIdCell.Text = "linkedItemIdCell";
            linkedItemIdCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            linkedItemIdCell.Weight = 0.5588706054212984;
            linkedItemIdCell.BeforePrint += linkedItemIdCell_BeforePrint;
            // 
            // linkedItemTitleCell
            // 
            linkedItemTitleCell.BackColor = Color.White;
            linkedItemTitleCell.BorderColor = Color.FromArgb(107, 107, 107);
            linkedItemTitleCell.Borders = BorderSide.None;
            linkedItemTitleCell.CanGrow = false;
            linkedItemTitleCell.Font = new Font("Verdana", 9.75F);
            linkedItemTitleCell.ForeColor = Color.Black;
            linkedItemTitleCell.Name = "linkedItemTitleCell";
            linkedItemTitleCell.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            linkedItemTitleCell.StylePriority.UseBackColor = false;
            linkedItemTitleCell.StylePriority.UseBorderColor = false;
            linkedItemTitleCell.StylePriority.UseBorders = false;
            linkedItemTitleCell.StylePriority.UseFont = false;
            linkedItemTitleCell.StylePriority.UseForeColor = false;
            linkedItemTitleCell.StylePriority.UsePadding = false;
            linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            linkedItemTitleCell.Text = "linkedItemTitleCell";
            linkedItemTitleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            linkedItemTitleCell.TextTrimming = StringTrimming.Word;
            linkedItemTitleCell.Weight = 1.9801815529208007;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 0F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 50F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new XRControl[] { xrPanel5 });
            GroupHeader1.HeightF = 37F;
            GroupHeader1.KeepTogether = true;
            GroupHeader1.Name = "GroupHeader1";
            GroupHeader1.RepeatEveryPage = true;
            // 
            // xrPanel5
            // 
            xrPanel5.AnchorHorizontal = HorizontalAnchorStyles.Left | HorizontalAnchorStyles.Right;
            xrPanel5.BackColor = Color.DarkGray;
            xrPanel5.Controls.AddRange(new XRControl[] { linkedItemHeaderTable, xrLabel1 });
            xrPanel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrPanel5.Name = "xrPanel5";
            xrPanel5.SizeF = new SizeF(950F, 37F);
            xrPanel5.StylePriority.UsePadding = false;
            // 
            // linkedItemHeaderTable
            // 
            linkedItemHeaderTable.BackColor = Color.White;
            linkedItemHeaderTable.Borders = BorderSide.Top | BorderSide.Bottom;
            linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48801F, 12F);
            linkedItemHeaderTable.Name = "linkedItemHeaderTable";
            linkedItemHeaderTable.Rows.AddRange(new XRTableRow[] { linkedItemHeaderRow });
            linkedItemHeaderTable.SizeF = new SizeF(416.55F, 25F);
            linkedItemHeaderTable.StylePriority.UseBackColor = false;
            linkedItemHeaderTable.StylePriority.UseBorders = false;
            // 
            // linkedItemHeaderRow
            // 
            linkedItemHeaderRow.Cells.AddRange(new XRTableCell[] { LinkedId, LinkedTitle });
            linkedItemHeaderRow.Name = "linkedItemHeaderRow";
            linkedItemHeaderRow.Weight = 1D;
            // 
            // LinkedId
            // 
            LinkedId.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            LinkedId.ForeColor = Color.Black;
            LinkedId.Name = "LinkedId";
            LinkedId.Padding = new PaddingInfo(5, 5, 0, 0, 100F);
            LinkedId.StylePriority.UseFont = false;
            LinkedId.StylePriority.UseForeColor = false;
            LinkedId.StylePriority.UsePadding = false;
            LinkedId.StylePriority.UseTextAlignment = false;
            LinkedId.Text = "Id";
            LinkedId.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            LinkedId.Weight = 0.09858970585809318;
            // 
            // LinkedTitle
            // 
            LinkedTitle.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            LinkedTitle.ForeColor = Color.Black;
            LinkedTitle.Name = "LinkedTitle";
            LinkedTitle.Padding = new PaddingInfo(5, 5, 0, 0, 100F);
            LinkedTitle.StylePriority.UseFont = false;
            LinkedTitle.StylePriority.UseForeColor = false;
            LinkedTitle.StylePriority.UsePadding = false;
            LinkedTitle.StylePriority.UseTextAlignment = false;
            LinkedTitle.Text = "Title";
            LinkedTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            LinkedTitle.Weight = 0.34931345123409396;
            // 
            // xrLabel1
            // 
            xrLabel1.BackColor = Color.White;
            xrLabel1.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            xrLabel1.ForeColor = Color.Black;
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.48801F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(20, 2, 0, 0, 100F);
            xrLabel1.SizeF = new SizeF(416.5499F, 12F);
            xrLabel1.StylePriority.UseBackColor = false;
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UsePadding = false;
            xrLabel1.Text = "Linked Items:";
            // 
            // AdHocLinkedBase
            // 
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, GroupHeader1 });
            Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Margins = new Margins(0, 0, 0, 50);
            PageHeight = 2000;
            PageWidth = 950;
            PaperKind = PaperKind.Custom;
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            Version = "18.2";
            ((System.ComponentModel.ISupportInitialize)linkedItemDetailTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)linkedItemHeaderTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion
    }
}
