/*
 * Builds a linked-contacts report whose inherited header and detail table rows gain contact person
 * and email columns; the constructor lays out the controls first so the cells exist before it
 * binds them to data fields.
 */
#region

using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

#endregion

namespace ReportEngine.Reports.LinkedItems
{
    public class AdHocLinkedContacts : AdHocLinkedBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.XRTableCell ContactPerson;
        private DevExpress.XtraReports.UI.XRTableCell Email;
        private DevExpress.XtraReports.UI.XRTableCell ContactPersonCell;
        private DevExpress.XtraReports.UI.XRTableCell EmailCell;

        #endregion

        #region Constructors

        public AdHocLinkedContacts()
        {
            InitializeComponent();
            // The format string prefixes the Id, so 42 prints as #42.
            linkedItemIdCell.DataBindings.Add("Text", null, "Id", "#{0}");
            ContactPersonCell.DataBindings.Add("Text", null, "ContactPerson");
            EmailCell.DataBindings.Add("Text", null, "Email");
        }

        #endregion

        #region Methods
        
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal and when one exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ContactPersonCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.ContactPerson = new DevExpress.XtraReports.UI.XRTableCell();
            this.Email = new DevExpress.XtraReports.UI.XRTableCell();
            this.EmailCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(42.48587F, 5.000003F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(897.512F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Contacts:";
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48602F, 17.00001F);
            this.linkedItemHeaderTable.SizeF = new System.Drawing.SizeF(907.512F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            this.linkedItemHeaderTable.StylePriority.UseBorders = false;
            // 
            // LinkedTitle
            // 
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            this.LinkedTitle.Visible = false;
            this.LinkedTitle.Weight = 0.009026225320302752D;
            // 
            // linkedItemDetailTable
            // 
            this.linkedItemDetailTable.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(42.48801F, 0F);
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(907.51F, 42F);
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
            this.linkedItemTitleCell.Visible = false;
            this.linkedItemTitleCell.Weight = 0.05116778667332694D;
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
            this.linkedItemIdCell.Weight = 1.172868071739964D;
            // 
            // LinkedId
            // 
            this.LinkedId.StylePriority.UseFont = false;
            this.LinkedId.StylePriority.UseForeColor = false;
            this.LinkedId.StylePriority.UsePadding = false;
            this.LinkedId.StylePriority.UseTextAlignment = false;
            this.LinkedId.Weight = 0.20690365905633787D;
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
            this.ContactPerson,
            this.Email});
            this.linkedItemHeaderRow.Controls.SetChildIndex((DevExpress.XtraReports.UI.XRControl)(this.LinkedTitle), 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.Email, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex(this.ContactPerson, 0);
            this.linkedItemHeaderRow.Controls.SetChildIndex((DevExpress.XtraReports.UI.XRControl)(this.LinkedId), 0);
            // 
            // xrPanel6
            // 
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            // 
            // linkedItemDetailRow
            // 
            this.linkedItemDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.ContactPersonCell,
            this.EmailCell});
            this.linkedItemDetailRow.Controls.SetChildIndex((DevExpress.XtraReports.UI.XRControl)(this.linkedItemTitleCell), 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.EmailCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex(this.ContactPersonCell, 0);
            this.linkedItemDetailRow.Controls.SetChildIndex((DevExpress.XtraReports.UI.XRControl)(this.linkedItemIdCell), 0);
            // 
            // ContactPersonCell
            // 
            this.ContactPersonCell.BackColor = System.Drawing.Color.White;
            this.ContactPersonCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.ContactPersonCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ContactPersonCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.ContactPersonCell.ForeColor = System.Drawing.Color.Black;
            this.ContactPersonCell.Name = "ContactPersonCell";
            this.ContactPersonCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.ContactPersonCell.StylePriority.UseBackColor = false;
            this.ContactPersonCell.StylePriority.UseBorderColor = false;
            this.ContactPersonCell.StylePriority.UseBorders = false;
            this.ContactPersonCell.StylePriority.UseFont = false;
            this.ContactPersonCell.StylePriority.UseForeColor = false;
            this.ContactPersonCell.StylePriority.UsePadding = false;
            this.ContactPersonCell.StylePriority.UseTextAlignment = false;
            this.ContactPersonCell.Text = "ContactPersonCell";
            this.ContactPersonCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.ContactPersonCell.Weight = 4.977683910727983D;
            // 
            // ContactPerson
            // 
            this.ContactPerson.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.ContactPerson.ForeColor = System.Drawing.Color.Black;
            this.ContactPerson.Name = "ContactPerson";
            this.ContactPerson.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.ContactPerson.StylePriority.UseFont = false;
            this.ContactPerson.StylePriority.UseForeColor = false;
            this.ContactPerson.StylePriority.UsePadding = false;
            this.ContactPerson.StylePriority.UseTextAlignment = false;
            this.ContactPerson.Text = "Contact person";
            this.ContactPerson.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.ContactPerson.Weight = 0.878085450914463D;
            // 
            // Email
            // 
            this.Email.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.Email.ForeColor = System.Drawing.Color.Black;
            this.Email.Name = "Email";
            this.Email.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.Email.StylePriority.UseFont = false;
            this.Email.StylePriority.UseForeColor = false;
            this.Email.StylePriority.UsePadding = false;
            this.Email.StylePriority.UseTextAlignment = false;
            this.Email.Text = "Email";
            this.Email.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Email.Weight = 0.9538366669184176D;
            // 
            // EmailCell
            // 
            this.EmailCell.BackColor = System.Drawing.Color.White;
            this.EmailCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.EmailCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.EmailCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.EmailCell.ForeColor = System.Drawing.Color.Black;
            this.EmailCell.Name = "EmailCell";
            this.EmailCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.EmailCell.StylePriority.UseBackColor = false;
            this.EmailCell.StylePriority.UseBorderColor = false;
            this.EmailCell.StylePriority.UseBorders = false;
            this.EmailCell.StylePriority.UseFont = false;
            this.EmailCell.StylePriority.UseForeColor = false;
            this.EmailCell.StylePriority.UsePadding = false;
            this.EmailCell.StylePriority.UseTextAlignment = false;
            this.EmailCell.Text = "EmailCell";
            this.EmailCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.EmailCell.Weight = 5.407099876757812D;
            // 
            // AdHocLinkedContacts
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

    }
}
