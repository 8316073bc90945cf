/*
 * Report section that lists linked releases, extending the inherited linked-item layout with
 * status, estimated start, estimated finish and owner columns in both the header row and the
 * detail row. InitializeComponent builds and styles the cells, then moves each one to child index
 * 0 in reverse order, so both rows read id, title, status, start, finish, owner. The constructor
 * binds the detail cells to the current data row, and because PrintOnEmptyDataSource is off,
 * nothing prints when there are no linked releases.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

#endregion

namespace ReportEngine.Reports.LinkedItems
{
    /// <summary>
    ///     Summary description for AdHocLinkedReleases
    /// </summary>
    public class AdHocLinkedReleases : AdHocLinkedBase
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        public AdHocLinkedReleases()
        {
            // Must run before the bindings below because it creates the status, date and owner cells
            // they attach to.
            InitializeComponent();

            // The format string prefixes the number, so an Id of 42 prints as "#42". A null source
            // makes each binding read its field from the report's current data row.
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            // These bindings carry no format string, so each field is shown through its default
            // text conversion.
            linkedItemTitleCell.DataBindings.Add("Text", null, "FullReleaseName");
            StatusCodeCell.DataBindings.Add("Text", null, "StatusCode");
            EstStartDateCell.DataBindings.Add("Text", null, "EstStartDate");
            EstFinishDateCell.DataBindings.Add("Text", null, "EstFinishDate");
            OwnerNameCell.DataBindings.Add("Text", null, "OwnerName");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base report always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #region Report Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        
        {
            this.StatusCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.EstStartDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.EstFinishDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.OwnerName = new DevExpress.XtraReports.UI.XRTableCell();
            this.StatusCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.EstStartDateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.EstFinishDateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.OwnerNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.49001F, 5.000003F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Releases:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48797F, 17.00001F);
            this.linkedItemHeaderTable.SizeF = new System.Drawing.SizeF(897.5119F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            // 
            // LinkedTitle
            // 
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            this.LinkedTitle.Weight = 0.27762887415728466D;
            // 
            // linkedItemDetailTable
            // 
            this.linkedItemDetailTable.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.49212F, 0F);
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(897.5099F, 42F);
            // 
            // linkedItemTitleCell
            // 
            this.linkedItemTitleCell.StylePriority.UseBackColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorderColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorders = false;
            this.linkedItemTitleCell.StylePriority.UseFont = false;
            this.linkedItemTitleCell.StylePriority.UseForeColor = false;
            this.linkedItemTitleCell.StylePriority.UsePadding = false;
            this.linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            this.linkedItemTitleCell.Weight = 1.5738180768267D;
            // 
            // linkedItemIdCell
            // 
            this.linkedItemIdCell.StylePriority.UseBackColor = false;
            this.linkedItemIdCell.StylePriority.UseBorderColor = false;
            this.linkedItemIdCell.StylePriority.UseBorders = false;
            this.linkedItemIdCell.StylePriority.UseFont = false;
            this.linkedItemIdCell.StylePriority.UseForeColor = false;
            this.linkedItemIdCell.StylePriority.UsePadding = false;
            this.linkedItemIdCell.StylePriority.UseTextAlignment = false;
            // 
            // LinkedId
            // 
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
            this.EstStartDate,
            this.EstFinishDate,
            this.OwnerName});
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.OwnerName, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.EstFinishDate, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.EstStartDate, 0);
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
            this.EstStartDateCell,
            this.EstFinishDateCell,
            this.OwnerNameCell});
            this.linkedItemDetailRow.Controls.SetChildIndex(this.OwnerNameCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.EstFinishDateCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.EstStartDateCell, 0);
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
            this.StatusCode.Weight = 0.15330095012099004D;
            // 
            // EstStartDate
            // 
            this.EstStartDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.EstStartDate.ForeColor = System.Drawing.Color.Black;
            this.EstStartDate.Name = "EstStartDate";
            this.EstStartDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.EstStartDate.StylePriority.UseFont = false;
            this.EstStartDate.StylePriority.UseForeColor = false;
            this.EstStartDate.StylePriority.UsePadding = false;
            this.EstStartDate.StylePriority.UseTextAlignment = false;
            this.EstStartDate.Text = "Est. Start Date";
            this.EstStartDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.EstStartDate.Weight = 0.16450175450393587D;
            // 
            // EstFinishDate
            // 
            this.EstFinishDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.EstFinishDate.ForeColor = System.Drawing.Color.Black;
            this.EstFinishDate.Name = "EstFinishDate";
            this.EstFinishDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.EstFinishDate.StylePriority.UseFont = false;
            this.EstFinishDate.StylePriority.UseForeColor = false;
            this.EstFinishDate.StylePriority.UsePadding = false;
            this.EstFinishDate.StylePriority.UseTextAlignment = false;
            this.EstFinishDate.Text = "Est. Finish Date";
            this.EstFinishDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.EstFinishDate.Weight = 0.12305906377405831D;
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
            this.OwnerName.Text = "Owner";
            this.OwnerName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.OwnerName.Weight = 0.14798621543178977D;
            // 
            // StatusCodeCell
            // 
            this.StatusCodeCell.BackColor = System.Drawing.Color.White;
            this.StatusCodeCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.StatusCodeCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.StatusCodeCell.ForeColor = System.Drawing.Color.Black;
            this.StatusCodeCell.Borders = BorderSide.None;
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
            this.StatusCodeCell.Weight = 0.8690299863864278D;
            // 
            // EstStartDateCell
            // 
            this.EstStartDateCell.BackColor = System.Drawing.Color.White;
            this.EstStartDateCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.EstStartDateCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.EstStartDateCell.ForeColor = System.Drawing.Color.Black;
            this.EstStartDateCell.Borders = BorderSide.None;
            this.EstStartDateCell.Name = "EstStartDateCell";
            this.EstStartDateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.EstStartDateCell.StylePriority.UseBackColor = false;
            this.EstStartDateCell.StylePriority.UseBorderColor = false;
            this.EstStartDateCell.StylePriority.UseBorders = false;
            this.EstStartDateCell.StylePriority.UseFont = false;
            this.EstStartDateCell.StylePriority.UseForeColor = false;
            this.EstStartDateCell.StylePriority.UsePadding = false;
            this.EstStartDateCell.StylePriority.UseTextAlignment = false;
            this.EstStartDateCell.Text = "EstStartDateCell";
            this.EstStartDateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.EstStartDateCell.Weight = 0.9325245318228939D;
            // 
            // EstFinishDateCell
            // 
            this.EstFinishDateCell.BackColor = System.Drawing.Color.White;
            this.EstFinishDateCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.EstFinishDateCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.EstFinishDateCell.ForeColor = System.Drawing.Color.Black;
            this.EstFinishDateCell.Borders = BorderSide.None;
            this.EstFinishDateCell.Name = "EstFinishDateCell";
            this.EstFinishDateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.EstFinishDateCell.StylePriority.UseBackColor = false;
            this.EstFinishDateCell.StylePriority.UseBorderColor = false;
            this.EstFinishDateCell.StylePriority.UseBorders = false;
            this.EstFinishDateCell.StylePriority.UseFont = false;
            this.EstFinishDateCell.StylePriority.UseForeColor = false;
            this.EstFinishDateCell.StylePriority.UsePadding = false;
            this.EstFinishDateCell.StylePriority.UseTextAlignment = false;
            this.EstFinishDateCell.Text = "EstFinishDateCell";
            this.EstFinishDateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.EstFinishDateCell.Weight = 0.6975950511394411D;
            // 
            // OwnerNameCell
            // 
            this.OwnerNameCell.BackColor = System.Drawing.Color.White;
            this.OwnerNameCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.OwnerNameCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.OwnerNameCell.ForeColor = System.Drawing.Color.Black;
            this.OwnerNameCell.Borders = BorderSide.None;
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
            this.OwnerNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.OwnerNameCell.Weight = 0.838901645141826D;
            // 
            // AdHocLinkedReleases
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
        /// <summary>
        /// Header cells, placed column for column above the matching detail cells.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell StatusCode;
        private DevExpress.XtraReports.UI.XRTableCell EstStartDate;
        private DevExpress.XtraReports.UI.XRTableCell EstFinishDate;
        private DevExpress.XtraReports.UI.XRTableCell OwnerName;
        /// <summary>
        /// Detail cells bound in the constructor; each one sits under the header cell of the same
        /// column.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell StatusCodeCell;
        private DevExpress.XtraReports.UI.XRTableCell EstStartDateCell;
        private DevExpress.XtraReports.UI.XRTableCell EstFinishDateCell;
        private DevExpress.XtraReports.UI.XRTableCell OwnerNameCell;
        #endregion
    }
}
