/*
 * Builds a report whose columns are set at run time from a list of column descriptions.
 * PrepareHeaders empties the designer rows and creates a header cell and a data cell for each
 * column, copying style from the designer template cells through CopySettingsFromCell. It binds
 * each data cell to an Item, NbrLinkedItems or ChildItems path and widens the page when the
 * top-level columns need more room. At print time, AdHocReport_BeforePrint shows or hides the
 * column header and detail bands depending on whether the data source has items,
 * richTextHolder_BeforePrint reformats rich text with the shared data font, and each linked-item
 * subreport handler forwards to BindLinkedItemSubreport. The pixel fonts are shared fields:
 * PrepareHeaders creates them and Dispose releases them, and until PrepareHeaders runs the rows
 * hold only the designer template cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using ReportEngine.Entity;
using ReportEngine.Entity.Enum;
using ReportEngine.Entity.LinkedItems;
using ReportEngine.Reports.Contracts;
using ReportEngine.Reports.LinkedItems;

namespace ReportEngine.Reports
{
    /// <summary>
    /// Front-end designer configurable report
    /// </summary>
    public partial class AdHocReport : XtraReport, IAdHocReport, ILorbevelReport
    {
        #region Visual Defines

        /// <summary>
        /// Styles every generated header cell and every child header label. It is null until
        /// PrepareHeaders runs.
        /// </summary>
        private Font _headerFont;
        /// <summary>
        /// _dataFont is applied to every generated data cell and, through
        /// richTextHolder_BeforePrint, becomes the default font of the rich text content.
        /// _dataBoldFont styles the numbering cells of child rows.
        /// </summary>
        private Font _dataFont, _dataBoldFont;
        /// <summary>
        /// The bold font goes to the label cells and the record count in the report header, and the
        /// regular font goes to the parameter values and the last-run cell.
        /// </summary>
        private Font _reportHeaderFont, _reportHeaderBoldFont;

        #endregion

        /// <summary>
        ///     Do not remove!!
        ///     Needed for control binding
        /// </summary>
        protected XRTable dataTable;

        /// <summary>
        ///     Do not remove!!
        ///     Needed for control binding
        /// </summary>
        protected XRTableRow dataRow;

        /// <summary>
        ///     Do not remove!!
        ///     Needed for control binding
        /// </summary>
        protected XRTableCell stringCell, intCell, dateCell, richTextCell, doubleCell;
        /// <summary>
        /// Detail_AfterPrint clears this once the first detail band has printed. The other handlers
        /// that read it return early while it is still true.
        /// </summary>
        private bool isFirstRow = true;

        /// <summary>
        ///     Gets or sets the date time format.
        /// </summary>
        /// <value>
        ///     The date time format.
        /// </value>
        public string DateTimeFormat { get; set; }

        public AdHocReport()
        {
            // Creates every band, template cell, parameter and subreport declared in the Controls
            // region. The fields that PrepareHeaders reads are only set after this call.
            InitializeComponent();
            // RTF export writes one file instead of one per page.
            ExportOptions.Rtf.ExportMode = RtfExportMode.SingleFile;
        }

        /// <summary>
        /// Rebuilds the column header and data rows, top-level and child, from columnInfos. The
        /// designer cells are style templates only. All four tables stay inside BeginInit/EndInit
        /// while their cells change, and the linked-item bindings are added at the end.
        /// </summary>
        public void PrepareHeaders(IEnumerable<ReportColumnInfo> columnInfos)
        {
            headerTable.BeginInit();
            dataTable.BeginInit();
            detailHeaderTable.BeginInit();
            detailDataTable.BeginInit();

            // The loop runs over a copy of the cell list, because removing cells from the live
            // collection while enumerating it would throw. The designer cells are only dropped
            // from the row. Their fields still hold them, so they keep serving as style templates
            // for CopySettingsFromCell.
            foreach (XRTableCell cell in new List<XRTableCell>(headerRow.Cells))
            {
                headerRow.Cells.Remove(cell);
            }

            foreach (XRTableCell cell in new List<XRTableCell>(dataRow.Cells))
            {
                dataRow.Cells.Remove(cell);
            }

            // Materialized once, because the sequence is read by Any, by First and by the main
            // loop, and this way it is enumerated a single time.
            var columns = columnInfos.ToList();

            if (columns.Any())
            {
                // The count summary needs some binding to count records, so it takes the first
                // column. With no columns, it gets no binding.
                tcTotalRecord.DataBindings.Add(new XRBinding("Text", null, "Item." + columns.First().PropertyName));
            }

            // Running total of the widths of the top-level columns. After the loop it is compared
            // with PageWidth to decide whether the page widens.
            var pageWidth = 0;
            var pageReduction = 0;

            // The sizes are in pixels, not points. The fonts are kept in fields so that Dispose
            // can release them.
            _headerFont = new Font("Verdana", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            _dataFont = new Font("Verdana", 15, FontStyle.Regular, GraphicsUnit.Pixel);
            _dataBoldFont = new Font("Verdana", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            _reportHeaderFont = new Font("Verdana", 17, FontStyle.Regular, GraphicsUnit.Pixel);
            _reportHeaderBoldFont = new Font("Verdana", 17, FontStyle.Bold, GraphicsUnit.Pixel);

            // The report header cells swap their designer Arial fonts for the pixel fonts created
            // above.
            tcTotalRecord.Font = _reportHeaderBoldFont;
            tcFilter.Font = _reportHeaderBoldFont;
            tcFilterParam.Font = _reportHeaderFont;
            tcRelease.Font = _reportHeaderBoldFont;
            tcReleaseParam.Font = _reportHeaderFont;
            tcProject.Font = _reportHeaderBoldFont;
            tcProjectParam.Font = _reportHeaderFont;
            tcLastRun.Font = _reportHeaderFont;
            // This must equal the "ChildItems." prefix used for child column bindings below, or
            // child cells bind to nothing.
            DetailReport.DataMember = "ChildItems";
            // The child rows are emptied the same way. Child header cells later copy their style
            // from detailHeaderCell, while child data cells use the same type templates as
            // top-level cells.
            foreach (XRTableCell cell in new List<XRTableCell>(detailHeaderRow.Cells))
            {
                detailHeaderRow.Cells.Remove(cell);
            }

            foreach (XRTableCell cell in new List<XRTableCell>(detailDataRow.Cells))
            {
                detailDataRow.Cells.Remove(cell);
            }

            // Columns are handled in the given order. Each one yields a header cell and a data
            // cell. A child column also gets a numbering cell and goes to the detail tables, and
            // any other column goes to the top-level tables.
            foreach (ReportColumnInfo ci in columns)
            {
                var headerCell = new XRTableCell();
                // The header cell takes its style from the child or top-level template, and the
                // pixel font set next replaces the template's font.
                CopySettingsFromCell(ci.IsChildField ? detailHeaderCell : this.headerCell, headerCell);
                headerCell.Font = _headerFont;
                headerCell.Text = ci.HeaderText;
                headerCell.Name = ci.PropertyName + "HeaderCell";

                var cell = new XRTableCell();
                // The data cell is named after the property, mirroring the header cell's naming.
                cell.Name = ci.PropertyName + "Cell";
                // The binding path must match the data members the bands bind to: ChildItems for
                // the detail report and NbrLinkedItems or Item otherwise. When IsChildField is
                // set, it takes precedence over IsNbrLinkedField.
                var bindingDataMember = ci.IsChildField
                    ? string.Format("{0}.{1}", "ChildItems", ci.PropertyName)
                    : (ci.IsNbrLinkedField ? string.Format("{0}.{1}", "NbrLinkedItems", ci.PropertyName) : string.Format("{0}.{1}", "Item", ci.PropertyName));

                // Child columns count as zero toward the page width. The child tables sit inside
                // the parent width, offset by 10 and narrower (930 against 950), so only top-level
                // columns decide whether the page must widen.
                int levelMultiplier = (ci.IsChildField) ? 0 : 1;
                // The column type picks the style template, the property the cell binds and the
                // amount the column adds to pageWidth.
                switch (ci.ColumnType)
                {
                    case FieldType.String:
                        CopySettingsFromCell(stringCell, cell);
                        // A cell's weight is its share of the row relative to its siblings. Header
                        // and data cell get the same weight so that their columns line up.
                        cell.Weight = ci.Weight;
                        headerCell.Weight = ci.Weight;
                        headerCell.TextAlignment = TextAlignment.MiddleLeft;
                        // This is a plain Text binding with no format string, so the value prints
                        // in its default text form.
                        cell.DataBindings.Add("Text", null, bindingDataMember);

                        // A weighted column adds its share of the current page width, and the cast
                        // truncates. For example, a weight of 0.25 on a 950 page adds 237.
                        pageWidth += ((int)(ci.Weight * PageWidth)) * levelMultiplier;
                        break;
                    case FieldType.Int:
                        CopySettingsFromCell(intCell, cell);
                        // The header is right-aligned to match the data cell, whose right
                        // alignment comes from the intCell template.
                        headerCell.TextAlignment = TextAlignment.MiddleRight;
                        cell.DataBindings.Add("Text", null, bindingDataMember);

                        // Int, Double and DateTime columns take the fixed width of their template
                        // cell instead of a weight.
                        headerCell.SizeF = new SizeF(intCell.WidthF, headerCell.HeightF);
                        cell.SizeF = new SizeF(intCell.WidthF, cell.HeightF);
                        // Adds the template's whole-number width. For a child column,
                        // levelMultiplier turns this into 0.
                        pageWidth += intCell.Width * levelMultiplier;

                        pageReduction += intCell.Width * levelMultiplier;
                        break;
                    case FieldType.Double:
                        // Double columns use doubleCell for both style and width, with the same
                        // right-aligned header as Int columns.
                        CopySettingsFromCell(doubleCell, cell);
                        headerCell.TextAlignment = TextAlignment.MiddleRight;
                        cell.DataBindings.Add("Text", null, bindingDataMember);
                        
                        headerCell.SizeF = new SizeF(doubleCell.WidthF, headerCell.HeightF);
                        cell.SizeF = new SizeF(doubleCell.WidthF, cell.HeightF);
                        pageWidth += doubleCell.Width * levelMultiplier;

                        pageReduction += intCell.Width * levelMultiplier;
                        break;
                    case FieldType.DateTime:
                        CopySettingsFromCell(dateCell, cell);
                        // The fallback format is written back to the property, so it stays in
                        // effect for later calls.
                        if (string.IsNullOrWhiteSpace(DateTimeFormat))
                        {
                            DateTimeFormat = "MM/dd/yyyy";
                        }

                        // Doubled braces are literal braces, so "MM/dd/yyyy" becomes
                        // "{0:MM/dd/yyyy}".
                        var dateTimeFormatString = string.Format("{{0:{0}}}", DateTimeFormat);
                        // The fourth argument is a format string applied to the bound value, so
                        // the date prints through DateTimeFormat rather than in its default text
                        // form.
                        cell.DataBindings.Add("Text", null, bindingDataMember, dateTimeFormatString);
                        headerCell.SizeF = new SizeF(dateCell.WidthF, headerCell.HeightF);
                        cell.SizeF = new SizeF(dateCell.WidthF, cell.HeightF);
                        // Adds the date template's width on the same terms as the Int and Double
                        // columns.
                        pageWidth += dateCell.Width * levelMultiplier;

                        pageReduction += cell.Width * levelMultiplier;
                        break;
                    case FieldType.RichText:
                        CopySettingsFromCell(richTextCell, cell);

                        // A new rich text control is made for each rich text column, and it takes
                        // its borders and starting padding from the designer richTextHolder.
                        var richText = new XRRichText();
                        richText.CanShrink = true; //allow this cell to shrink when autoheight is used
                        richText.Name = ci.PropertyName + "Holder";
                        richText.Borders = richTextHolder.Borders;
                        richText.Padding = richTextHolder.Padding;
                        // Rich text binds to Html rather than Text, so the field content is read
                        // as markup.
                        richText.DataBindings.Add("Html", null, bindingDataMember);
                        // The control sits at the cell's top-left corner and is anchored on both
                        // sides, so it stretches with the cell's width.
                        richText.Location = new Point(0, 0);
                        richText.AnchorHorizontal = HorizontalAnchorStyles.Both;
                        richText.AnchorVertical = VerticalAnchorStyles.None;
                        richText.Padding = new PaddingInfo(20, 0, 10, 0);
                        // A transparent background lets the background of the cell and the row
                        // panel show through.
                        richText.BackColor = Color.Transparent;
                        // This hooks the same handler as the designer holder, so every generated
                        // rich text is reloaded with _dataFont just before it prints.
                        richText.BeforePrint += richTextHolder_BeforePrint;

                        // The rich text becomes the cell's content instead of a Text binding, and
                        // the cell is sized by weight below.
                        cell.Controls.Add(richText);

                        cell.Weight = ci.Weight;
                        headerCell.Weight = ci.Weight;
                        headerCell.TextAlignment = TextAlignment.MiddleLeft;
                        pageWidth += ((int)(ci.Weight * PageWidth)) * levelMultiplier;
                        break;
                    default:
                        // Unknown column types fall back to the string template and a plain Text
                        // binding, and they are sized by weight like String columns.
                        CopySettingsFromCell(stringCell, cell);
                        cell.Weight = ci.Weight;
                        headerCell.Weight = ci.Weight;
                        headerCell.TextAlignment = TextAlignment.MiddleLeft;
                        cell.DataBindings.Add("Text", null, bindingDataMember);

                        pageWidth += ((int)(ci.Weight * PageWidth)) * levelMultiplier;
                        break;
                }

                // This is set after CopySettingsFromCell so that the template's font does not win.
                cell.Font = _dataFont;

                //This is a child row column
                if (ci.IsChildField)
                {
                    // A one-pixel solid line forms a rule along the bottom of the child header
                    // cell. It is anchored on all sides so it follows the cell.
                    var lineSpacer = new XRLine();
                    lineSpacer.AnchorVertical = VerticalAnchorStyles.Both;
                    lineSpacer.AnchorHorizontal = HorizontalAnchorStyles.Both;
                    lineSpacer.LineDirection = LineDirection.Slant;
                    lineSpacer.LineStyle = DashStyle.Solid;
                    lineSpacer.LineWidth = 1;
                    // The line sits on the bottom edge of the header cell and is 40 narrower than
                    // the cell.
                    lineSpacer.Location = new Point(0, headerCell.Height - 1);
                    lineSpacer.Size = new Size(headerCell.Width - 40, 1);
                    headerCell.Controls.Add(lineSpacer);

                    // The header text is drawn by a label inside the cell that is 2 shorter than
                    // the cell, so it stays clear of the rule. It is inset 5 from the left and
                    // uses the header font and color.
                    var headerLabel = new XRLabel();
                    headerLabel.Font = _headerFont;
                    headerLabel.SizeF = new SizeF(headerCell.SizeF.Width, headerCell.SizeF.Height - 2);
                    headerLabel.AnchorVertical = VerticalAnchorStyles.Both;
                    headerLabel.AnchorHorizontal = HorizontalAnchorStyles.Both;
                    headerLabel.Text = headerCell.Text;
                    headerLabel.ForeColor = headerCell.ForeColor;
                    headerLabel.Location = new Point(5, 0);
                    headerLabel.TextAlignment = TextAlignment.MiddleLeft;
                    headerCell.TextAlignment = TextAlignment.MiddleLeft;
                    headerCell.Controls.Add(headerLabel);
                    // The left padding grows by 10 while keeping the other sides and the Dpi of
                    // the padding copied from the template.
                    headerCell.Padding = new PaddingInfo(headerCell.Padding.Left + 10, headerCell.Padding.Right, headerCell.Padding.Top, headerCell.Padding.Bottom, headerCell.Padding.Dpi);

                    // Child header cells go only to detailHeaderRow, so their count later decides
                    // whether DetailReport is shown.
                    detailHeaderRow.Cells.Add(headerCell);

                    // Every child column gets its own 45-wide index cell placed before its data
                    // cell. The cell shows the record number within the current group, for example
                    // "3.".
                    var indexCell = new XRTableCell();
                    // The numbering cell starts from the intCell style. Its alignment, font, size,
                    // padding and borders are then overridden.
                    CopySettingsFromCell(intCell, indexCell);
                    indexCell.TextAlignment = TextAlignment.TopRight;
                    indexCell.Font = _dataBoldFont;
                    indexCell.SizeF = new SizeF(45, cell.HeightF);
                    indexCell.Summary = new XRSummary() { FormatString = "{0}.", Func = SummaryFunc.RecordNumber, Running = SummaryRunning.Group };
                    // The extra 11 of top padding matches the data cell's padding, so the number
                    // and the text start on the same line.
                    indexCell.Padding = new PaddingInfo(indexCell.Padding.Left, indexCell.Padding.Right, indexCell.Padding.Top + 11, indexCell.Padding.Bottom, indexCell.Padding.Dpi);
                    // Without borders, the child rows show only the alternating background of the
                    // panel around them.
                    indexCell.Borders = BorderSide.None;
                    detailDataRow.Cells.Add(indexCell);


                    // Top-left alignment keeps multi-line child values level with their numbering
                    // cell.
                    cell.TextAlignment = TextAlignment.TopLeft;
                    cell.Padding = new PaddingInfo(cell.Padding.Left, cell.Padding.Right, cell.Padding.Top + 11, cell.Padding.Bottom, cell.Padding.Dpi);
                    cell.Borders = BorderSide.None;
                    detailDataRow.Cells.Add(cell);
                }
                else
                {
                    // Header and data cells are added in the same order, so the nth header sits
                    // above the nth data column.
                    headerRow.Cells.Add(headerCell);
                    dataRow.Cells.Add(cell);
                }
            }

            // The page only ever widens, never shrinks below its set width. For example, weights
            // 0.5 and 0.75 on a 950 page give 475 + 712 = 1187, so the page becomes a custom 1187
            // wide.
            if (pageWidth > PageWidth)
            {
                PaperKind = PaperKind.Custom;
                // PageWidth now equals the summed column widths, so weighted columns measured
                // later against PageWidth would see the larger value.
                PageWidth = pageWidth;
            }

            // With no child columns, the whole child report is hidden so its empty header and
            // footer do not print.
            var headerChildRows = new List<XRTableCell>(detailHeaderRow.Cells);
            if (headerChildRows.Count <= 0)
            {
                DetailReport.Visible = false;
            }

            // EndInit resumes layout of each table, and PerformLayout recomputes cell positions
            // from the new weights and sizes.
            detailDataTable.EndInit();
            detailDataTable.PerformLayout();
            detailHeaderTable.EndInit();
            detailHeaderTable.PerformLayout();
            dataTable.EndInit();
            dataTable.PerformLayout();
            headerTable.EndInit();
            headerTable.PerformLayout();

            detailHeaderTable.EndInit();
            detailHeaderTable.PerformLayout();
            detailDataTable.EndInit();
            detailDataTable.PerformLayout();

            // The linked-item cells bind to EntityCode and Title under the LinkedItems data member
            // of LinkedItemsReport.
            linkedItemEntityCell.DataBindings.Add("Text", null, "LinkedItems.EntityCode");
            linkedItemTitleCell.DataBindings.Add("Text", null, "LinkedItems.Title");
        }

        /// <summary>
        /// Copies style only. Weight, size, bindings, CanGrow and CanShrink are set by the caller.
        /// </summary>
        private void CopySettingsFromCell(XRTableCell copyFrom, XRTableCell copyTo)
        {
            // The font is copied here, but every caller then overwrites it with one of the pixel
            // fonts.
            copyTo.Font = copyFrom.Font;
            copyTo.Padding = copyFrom.Padding;
            copyTo.Borders = copyFrom.Borders;
            copyTo.BackColor = copyFrom.BackColor;
            copyTo.BorderColor = copyFrom.BorderColor;
            copyTo.BorderWidth = copyFrom.BorderWidth;
            copyTo.TextAlignment = copyFrom.TextAlignment;
            copyTo.ForeColor = copyFrom.ForeColor;
            copyTo.Multiline = copyFrom.Multiline;
        }

        private void intCell_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        private void dateCell_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        private void doubleCell_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Runs before the whole report prints. ReportHeader is left alone, so the record count and
        /// the parameter cells print even for an empty source.
        /// </summary>
        private void AdHocReport_BeforePrint(object sender, PrintEventArgs e)
        {
            // A data source that is null, empty, or not an IEnumerable<object> (a DataTable, for
            // example) hides both the column header and the detail band. The source is enumerated
            // once here to test for items.
            var datasource = DataSource as IEnumerable<object>;
            // Any() stops at the first item, so only one element is read to decide visibility.
            if (datasource == null || !datasource.Any())
            {
                this.GroupHeader1.Visible = false;
                this.Detail.Visible = false;
            }
            else
            {
                // The bands are set back to visible explicitly, so a report reused with a
                // non-empty source shows them again after an empty run.
                this.GroupHeader1.Visible = true;
                this.Detail.Visible = true;
            }
        }

        private void Detail_BeforePrint(object sender, PrintEventArgs e)
        {
            //End if this is the first block
            if (this.isFirstRow)
            {
                return;
            }
        }

        /// <summary>
        /// isFirstRow stays true until the first detail band has printed. It is never set back to
        /// true.
        /// </summary>
        private void Detail_AfterPrint(object sender, EventArgs e)
        {
            //End if this is the first block
            if (this.isFirstRow && !(sender is DetailBand))
            {
                // While the flag is still true, a sender that is not a DetailBand leaves it
                // unchanged.
                return;
            }

            // From here on, every handler that checks isFirstRow sees false for the rest of the
            // report's life.
            this.isFirstRow = false;
        }

        private void dataTable_BeforePrint(object sender, PrintEventArgs e)
        {
            //End if this is the first block
            if (this.isFirstRow)
            {
                return;
            }
        }

        private void dataTable_AfterPrint(object sender, EventArgs e)
        {
            //End if this is the first block
            if (this.isFirstRow)
            {
                return;
            }
        }

        private void Detail1_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the RTF through a document server to set the default font from _dataFont, then
        /// drops one trailing CRLF. Only a single CRLF is removed, and text that does not end in
        /// one is left alone.
        /// </summary>
        private void richTextHolder_BeforePrint(object sender, PrintEventArgs e)
        {
            // Only XRRichText senders are handled, and any other sender returns without changes.
            var richText = sender as XRRichText;
            if (richText == null)
            {
                return;
            }

            // A fresh document server is created for each print of the control and disposed right
            // after the RTF is written back.
            using (var richTextServer = new RichEditDocumentServer())
            {
                // Loading the control's RTF into the server lets the default character properties
                // change before the content is written back.
                richTextServer.RtfText = richText.Rtf;

                // The family name of _dataFont is used, so the rich text default becomes Verdana
                // like the other data cells.
                richTextServer.Document.DefaultCharacterProperties.FontName = _dataFont.FontFamily.Name;
                // SizeInPoints converts the pixel size, so 15 px gives 11.25 pt at 96 dpi.
                richTextServer.Document.DefaultCharacterProperties.FontSize = _dataFont.SizeInPoints;

                if (richTextServer.Text.EndsWith("\r\n"))
                {
                    var document = richTextServer.Document;
                    // Text ending in CRLF has at least two paragraphs, so Count - 2 is a valid
                    // index. The position End - 1 is that paragraph's mark, and deleting that one
                    // character joins it with the empty last paragraph.
                    var previousParagraph = document.Paragraphs[document.Paragraphs.Count - 2];
                    document.Delete(document.CreateRange(previousParagraph.Range.End.ToInt() - 1, 1));
                }

                // The reformatted document replaces the control's RTF, so the printed content
                // carries the new default font.
                richText.Rtf = richTextServer.RtfText;
            }
        }

        private void linkedItemsSubreport_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Each linked-item handler passes its own item type to BindLinkedItemSubreport.
        /// </summary>
        private void linkedDefectsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<DefectLinkedItem>(sender);
        }

        private void linkedRequirementsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<RequirementLinkedItem>(sender);
        }

        private void linkedProjectTasksReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<ProjectTaskLinkedItem>(sender);
        }

        private void linkedContactsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<ContactLinkedItem>(sender);
        }

        private void linkedTestsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestLinkedItem>(sender);
        }

        private void linkedReleasesReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<ReleaseLinkedItem>(sender);
        }

        private void linkedTestSetsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestSetLinkedItem>(sender);
        }

        private void linkedTestConfigurationsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestConfigurationLinkedItem>(sender);
        }

        private void linkedListsReport_BeforePrint(object sender, PrintEventArgs e)
        {
            BindLinkedItemSubreport<ListLinkedItem>(sender);
        }

        private void LinkedTestRunResults_BeforePrint(object sender, PrintEventArgs e)
        {
            // This handler has a capitalized name but follows the same pattern, passing the test
            // run result item type.
            BindLinkedItemSubreport<TestRunResultLinkedItem>(sender);
        }

        /// <summary>
        /// Releases the fonts created in PrepareHeaders. The null checks cover a report whose
        /// headers were never prepared.
        /// </summary>
        public void Dispose()
        {
            _headerFont?.Dispose();
            _dataFont?.Dispose();
            _dataBoldFont?.Dispose();
            _reportHeaderFont?.Dispose();
            _reportHeaderBoldFont?.Dispose();

            // Component.Dispose() calls Dispose(true), so the override below also runs and
            // releases components.
            base.Dispose();
        }

        #region Designers

        /// <summary>
        /// Disposed only in Dispose(bool), and only when it is non-null and disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, and there the managed components are left
            // alone.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdHocReport));
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.detailPanel = new DevExpress.XtraReports.UI.XRPanel();
            this.dataTable = new DevExpress.XtraReports.UI.XRTable();
            this.dataRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.stringCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.intCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.dateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.richTextCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.richTextHolder = new DevExpress.XtraReports.UI.XRRichText();
            this.doubleCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LinkedDefectsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedRequirementsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedProjectTasksBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedContactsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedTestsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedReleasesBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedTestSetsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedTestConfigurationsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedListsBand = new DevExpress.XtraReports.UI.SubBand();
            this.LinkedTestRunResultsBand = new DevExpress.XtraReports.UI.SubBand();
            this.SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.headerTable = new DevExpress.XtraReports.UI.XRTable();
            this.headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.headerCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.reportHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcTotalRecord = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcFilter = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcFilterParam = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcRelease = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcReleaseParam = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcProject = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcProjectParam = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcLastRun = new DevExpress.XtraReports.UI.XRTableCell();
            this.FilterName = new DevExpress.XtraReports.Parameters.Parameter();
            this.Releases = new DevExpress.XtraReports.Parameters.Parameter();
            this.ProjectNames = new DevExpress.XtraReports.Parameters.Parameter();
            this.LastRun = new DevExpress.XtraReports.Parameters.Parameter();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrPanel3 = new DevExpress.XtraReports.UI.XRPanel();
            this.detailDataTable = new DevExpress.XtraReports.UI.XRTable();
            this.detailDataRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrRichText1 = new DevExpress.XtraReports.UI.XRRichText();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrPanel2 = new DevExpress.XtraReports.UI.XRPanel();
            this.detailHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            this.detailHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrPanel4 = new DevExpress.XtraReports.UI.XRPanel();
            this.DarkGrayStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.LightGrayStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.LinkedItemsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.LinkedItemDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrPanel6 = new DevExpress.XtraReports.UI.XRPanel();
            this.linkedItemDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.linkedItemDetailRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.linkedItemEntityCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.linkedItemTitleCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LinkedItemsHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrPanel5 = new DevExpress.XtraReports.UI.XRPanel();
            this.linkedItemHeaderTable = new DevExpress.XtraReports.UI.XRTable();
            this.linkedItemHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.LinkedEntity = new DevExpress.XtraReports.UI.XRTableCell();
            this.LinkedTitle = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.linkedDefectsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedRequirementsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedProjectTasksReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedContactsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedTestsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedReleasesReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedTestSetsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedTestConfigurationsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedListsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.linkedTestRunResults = new DevExpress.XtraReports.UI.XRSubreport();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.BackColor = System.Drawing.Color.Transparent;
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailPanel});
            this.Detail.HeightF = 42F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseBackColor = false;
            this.Detail.StylePriority.UsePadding = false;
            this.Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.LinkedDefectsBand,
            this.LinkedRequirementsBand,
            this.LinkedProjectTasksBand,
            this.LinkedContactsBand,
            this.LinkedTestsBand,
            this.LinkedReleasesBand,
            this.LinkedTestSetsBand,
            this.LinkedTestConfigurationsBand,
            this.LinkedListsBand,
            this.LinkedTestRunResultsBand,
            this.SubBand1});
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail_BeforePrint);
            this.Detail.AfterPrint += new System.EventHandler(this.Detail_AfterPrint);
            // 
            // detailPanel
            // 
            this.detailPanel.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.detailPanel.BackColor = System.Drawing.Color.DarkGray;
            this.detailPanel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.dataTable});
            this.detailPanel.EvenStyleName = "LightGrayStyle";
            this.detailPanel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.detailPanel.Name = "detailPanel";
            this.detailPanel.OddStyleName = "DarkGrayStyle";
            this.detailPanel.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 100F);
            this.detailPanel.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.detailPanel.StylePriority.UsePadding = false;
            // 
            // dataTable
            // 
            this.dataTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.dataTable.BackColor = System.Drawing.Color.Transparent;
            this.dataTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.dataTable.Name = "dataTable";
            this.dataTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.dataTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.dataRow});
            this.dataTable.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.dataTable.StylePriority.UseBackColor = false;
            this.dataTable.StylePriority.UseBorders = false;
            this.dataTable.StylePriority.UsePadding = false;
            this.dataTable.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.dataTable_BeforePrint);
            this.dataTable.AfterPrint += new System.EventHandler(this.dataTable_AfterPrint);
            // 
            // dataRow
            // 
            this.dataRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.stringCell,
            this.intCell,
            this.dateCell,
            this.richTextCell,
            this.doubleCell});
            this.dataRow.Name = "dataRow";
            this.dataRow.Weight = 1.6800000000000002D;
            // 
            // stringCell
            // 
            this.stringCell.BackColor = System.Drawing.Color.White;
            this.stringCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.stringCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.stringCell.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.stringCell.ForeColor = System.Drawing.Color.Black;
            this.stringCell.Multiline = true;
            this.stringCell.Name = "stringCell";
            this.stringCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.stringCell.StylePriority.UseBackColor = false;
            this.stringCell.StylePriority.UseBorderColor = false;
            this.stringCell.StylePriority.UseBorders = false;
            this.stringCell.StylePriority.UseFont = false;
            this.stringCell.StylePriority.UseForeColor = false;
            this.stringCell.StylePriority.UsePadding = false;
            this.stringCell.StylePriority.UseTextAlignment = false;
            this.stringCell.Text = "stringCell";
            this.stringCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.stringCell.Weight = 0.9360753040560862D;
            // 
            // intCell
            // 
            this.intCell.BackColor = System.Drawing.Color.White;
            this.intCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.intCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.intCell.CanGrow = false;
            this.intCell.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.intCell.ForeColor = System.Drawing.Color.Black;
            this.intCell.Name = "intCell";
            this.intCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.intCell.StylePriority.UseBackColor = false;
            this.intCell.StylePriority.UseBorderColor = false;
            this.intCell.StylePriority.UseBorders = false;
            this.intCell.StylePriority.UseFont = false;
            this.intCell.StylePriority.UseForeColor = false;
            this.intCell.StylePriority.UsePadding = false;
            this.intCell.StylePriority.UseTextAlignment = false;
            this.intCell.Text = "intCell";
            this.intCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.intCell.TextTrimming = System.Drawing.StringTrimming.Word;
            this.intCell.Weight = 0.7625484370035058D;
            this.intCell.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.intCell_BeforePrint);
            // 
            // dateCell
            // 
            this.dateCell.BackColor = System.Drawing.Color.White;
            this.dateCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.dateCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.dateCell.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.dateCell.ForeColor = System.Drawing.Color.Black;
            this.dateCell.Name = "dateCell";
            this.dateCell.StylePriority.UseBackColor = false;
            this.dateCell.StylePriority.UseBorderColor = false;
            this.dateCell.StylePriority.UseBorders = false;
            this.dateCell.StylePriority.UseFont = false;
            this.dateCell.StylePriority.UseForeColor = false;
            this.dateCell.StylePriority.UseTextAlignment = false;
            this.dateCell.Text = "dateCell";
            this.dateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.dateCell.Weight = 0.8578669594163997D;
            this.dateCell.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.dateCell_BeforePrint);
            // 
            // richTextCell
            // 
            this.richTextCell.BackColor = System.Drawing.Color.White;
            this.richTextCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.richTextCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.richTextCell.CanShrink = true;
            this.richTextCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextHolder});
            this.richTextCell.ForeColor = System.Drawing.Color.Black;
            this.richTextCell.Name = "richTextCell";
            this.richTextCell.StylePriority.UseBackColor = false;
            this.richTextCell.StylePriority.UseBorderColor = false;
            this.richTextCell.StylePriority.UseBorders = false;
            this.richTextCell.StylePriority.UseForeColor = false;
            this.richTextCell.StylePriority.UseTextAlignment = false;
            this.richTextCell.Text = "richTextCell";
            this.richTextCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.richTextCell.Weight = 2.349759971864504D;
            // 
            // richTextHolder
            // 
            this.richTextHolder.BackColor = System.Drawing.Color.Transparent;
            this.richTextHolder.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.richTextHolder.CanShrink = true;
            this.richTextHolder.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.richTextHolder.LocationFloat = new DevExpress.Utils.PointFloat(2F, 2F);
            this.richTextHolder.Name = "richTextHolder";
            this.richTextHolder.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.richTextHolder.SerializableRtfString = resources.GetString("richTextHolder.SerializableRtfString");
            this.richTextHolder.SizeF = new System.Drawing.SizeF(275.2273F, 23F);
            this.richTextHolder.StylePriority.UseBorders = false;
            this.richTextHolder.StylePriority.UsePadding = false;
            this.richTextHolder.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.richTextHolder_BeforePrint);
            // 
            // doubleCell
            // 
            this.doubleCell.BackColor = System.Drawing.Color.White;
            this.doubleCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.doubleCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.doubleCell.ForeColor = System.Drawing.Color.Black;
            this.doubleCell.Name = "doubleCell";
            this.doubleCell.StylePriority.UseBackColor = false;
            this.doubleCell.StylePriority.UseBorderColor = false;
            this.doubleCell.StylePriority.UseBorders = false;
            this.doubleCell.StylePriority.UseForeColor = false;
            this.doubleCell.StylePriority.UseTextAlignment = false;
            this.doubleCell.Text = "doubleCell";
            this.doubleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.doubleCell.Weight = 0.6730254590236135D;
            this.doubleCell.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.doubleCell_BeforePrint);
            // 
            // LinkedDefectsBand
            // 
            this.LinkedDefectsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedDefectsReport});
            this.LinkedDefectsBand.Expanded = false;
            this.LinkedDefectsBand.HeightF = 90F;
            this.LinkedDefectsBand.Name = "LinkedDefectsBand";
            // 
            // LinkedRequirementsBand
            // 
            this.LinkedRequirementsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedRequirementsReport});
            this.LinkedRequirementsBand.Expanded = false;
            this.LinkedRequirementsBand.HeightF = 90F;
            this.LinkedRequirementsBand.Name = "LinkedRequirementsBand";
            // 
            // LinkedProjectTasksBand
            // 
            this.LinkedProjectTasksBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedProjectTasksReport});
            this.LinkedProjectTasksBand.Expanded = false;
            this.LinkedProjectTasksBand.HeightF = 90F;
            this.LinkedProjectTasksBand.Name = "LinkedProjectTasksBand";
            // 
            // LinkedContactsBand
            // 
            this.LinkedContactsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedContactsReport});
            this.LinkedContactsBand.Expanded = false;
            this.LinkedContactsBand.HeightF = 90F;
            this.LinkedContactsBand.Name = "LinkedContactsBand";
            // 
            // LinkedTestsBand
            // 
            this.LinkedTestsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestsReport});
            this.LinkedTestsBand.Expanded = false;
            this.LinkedTestsBand.HeightF = 90F;
            this.LinkedTestsBand.Name = "LinkedTestsBand";
            // 
            // LinkedReleasesBand
            // 
            this.LinkedReleasesBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedReleasesReport});
            this.LinkedReleasesBand.Expanded = false;
            this.LinkedReleasesBand.HeightF = 90F;
            this.LinkedReleasesBand.Name = "LinkedReleasesBand";
            // 
            // LinkedTestSetsBand
            // 
            this.LinkedTestSetsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestSetsReport});
            this.LinkedTestSetsBand.Expanded = false;
            this.LinkedTestSetsBand.HeightF = 90F;
            this.LinkedTestSetsBand.Name = "LinkedTestSetsBand";
            // 
            // LinkedTestConfigurationsBand
            // 
            this.LinkedTestConfigurationsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestConfigurationsReport});
            this.LinkedTestConfigurationsBand.Expanded = false;
            this.LinkedTestConfigurationsBand.HeightF = 90F;
            this.LinkedTestConfigurationsBand.Name = "LinkedTestConfigurationsBand";
            // 
            // LinkedListsBand
            // 
            this.LinkedListsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedListsReport});
            this.LinkedListsBand.Expanded = false;
            this.LinkedListsBand.HeightF = 90F;
            this.LinkedListsBand.Name = "LinkedListsBand";
            // 
            // LinkedTestRunResultsBand
            // 
            this.LinkedTestRunResultsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestRunResults});
            this.LinkedTestRunResultsBand.Expanded = false;
            this.LinkedTestRunResultsBand.HeightF = 90F;
            this.LinkedTestRunResultsBand.Name = "LinkedTestRunResultsBand";
            // 
            // SubBand1
            // 
            this.SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel1});
            this.SubBand1.HeightF = 10F;
            this.SubBand1.Name = "SubBand1";
            // 
            // xrPanel1
            // 
            this.xrPanel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrPanel1.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel1.CanShrink = true;
            this.xrPanel1.EvenStyleName = "LightGrayStyle";
            this.xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0.0001430511F, 0F);
            this.xrPanel1.Name = "xrPanel1";
            this.xrPanel1.OddStyleName = "DarkGrayStyle";
            this.xrPanel1.SizeF = new System.Drawing.SizeF(950F, 10F);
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
            this.headerTable});
            this.GroupHeader1.HeightF = 25F;
            this.GroupHeader1.KeepTogether = true;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // headerTable
            // 
            this.headerTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.headerTable.Name = "headerTable";
            this.headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.headerRow});
            this.headerTable.SizeF = new System.Drawing.SizeF(949.9999F, 25F);
            // 
            // headerRow
            // 
            this.headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerCell});
            this.headerRow.Name = "headerRow";
            this.headerRow.Weight = 1D;
            // 
            // headerCell
            // 
            this.headerCell.BackColor = System.Drawing.Color.White;
            this.headerCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.headerCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.headerCell.CanShrink = true;
            this.headerCell.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.headerCell.ForeColor = System.Drawing.Color.Black;
            this.headerCell.Name = "headerCell";
            this.headerCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.headerCell.StylePriority.UseBackColor = false;
            this.headerCell.StylePriority.UseBorderColor = false;
            this.headerCell.StylePriority.UseBorders = false;
            this.headerCell.StylePriority.UseFont = false;
            this.headerCell.StylePriority.UseForeColor = false;
            this.headerCell.StylePriority.UsePadding = false;
            this.headerCell.StylePriority.UseTextAlignment = false;
            this.headerCell.Text = "headerCell";
            this.headerCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.headerCell.Weight = 1D;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.reportHeaderTable});
            this.ReportHeader.HeightF = 60F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // reportHeaderTable
            // 
            this.reportHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.reportHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.reportHeaderTable.Name = "reportHeaderTable";
            this.reportHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.reportHeaderTable.SizeF = new System.Drawing.SizeF(949.9999F, 60F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcTotalRecord,
            this.tcFilter,
            this.tcFilterParam,
            this.tcRelease,
            this.tcReleaseParam,
            this.tcProject,
            this.tcProjectParam,
            this.tcLastRun});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // tcTotalRecord
            // 
            this.tcTotalRecord.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.tcTotalRecord.Font = new System.Drawing.Font("Arial", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcTotalRecord.ForeColor = System.Drawing.Color.Black;
            this.tcTotalRecord.Name = "tcTotalRecord";
            xrSummary1.FormatString = "{0} Records";
            xrSummary1.Func = DevExpress.XtraReports.UI.SummaryFunc.Count;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.tcTotalRecord.Summary = xrSummary1;
            this.tcTotalRecord.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.tcTotalRecord.StylePriority.UseBorders = false;
            this.tcTotalRecord.StylePriority.UseFont = false;
            this.tcTotalRecord.StylePriority.UseForeColor = false;
            this.tcTotalRecord.StylePriority.UsePadding = false;
            this.tcTotalRecord.StylePriority.UseTextAlignment = false;
            this.tcTotalRecord.Text = "{0} Records";
            this.tcTotalRecord.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcTotalRecord.Weight = 0.5D;
            // 
            // tcFilter
            // 
            this.tcFilter.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.tcFilter.CanShrink = true;
            this.tcFilter.Font = new System.Drawing.Font("Arial", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcFilter.ForeColor = System.Drawing.Color.Black;
            this.tcFilter.Name = "tcFilter";
            this.tcFilter.StylePriority.UseBorders = false;
            this.tcFilter.StylePriority.UseFont = false;
            this.tcFilter.StylePriority.UseForeColor = false;
            this.tcFilter.StylePriority.UseTextAlignment = false;
            this.tcFilter.Text = "Filter:";
            this.tcFilter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.tcFilter.Weight = 0.266445633490606D;
            this.tcFilter.WordWrap = false;
            // 
            // tcFilterParam
            // 
            this.tcFilterParam.CanShrink = true;
            this.tcFilterParam.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?FilterName")});
            this.tcFilterParam.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcFilterParam.ForeColor = System.Drawing.Color.Black;
            this.tcFilterParam.Name = "tcFilterParam";
            this.tcFilterParam.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.tcFilterParam.StylePriority.UseFont = false;
            this.tcFilterParam.StylePriority.UseForeColor = false;
            this.tcFilterParam.StylePriority.UsePadding = false;
            this.tcFilterParam.StylePriority.UseTextAlignment = false;
            this.tcFilterParam.Text = "zz";
            this.tcFilterParam.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcFilterParam.Weight = 0.7105218137076821D;
            // 
            // tcRelease
            // 
            this.tcRelease.CanShrink = true;
            this.tcRelease.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcRelease.ForeColor = System.Drawing.Color.Black;
            this.tcRelease.Name = "tcRelease";
            this.tcRelease.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.tcRelease.StylePriority.UseFont = false;
            this.tcRelease.StylePriority.UseForeColor = false;
            this.tcRelease.StylePriority.UsePadding = false;
            this.tcRelease.StylePriority.UseTextAlignment = false;
            this.tcRelease.Text = "Release:";
            this.tcRelease.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.tcRelease.Weight = 0.4D;
            this.tcRelease.WordWrap = false;
            // 
            // tcReleaseParam
            // 
            this.tcReleaseParam.CanShrink = true;
            this.tcReleaseParam.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Releases")});
            this.tcReleaseParam.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcReleaseParam.ForeColor = System.Drawing.Color.Black;
            this.tcReleaseParam.Name = "tcReleaseParam";
            this.tcReleaseParam.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.tcReleaseParam.StylePriority.UseFont = false;
            this.tcReleaseParam.StylePriority.UseForeColor = false;
            this.tcReleaseParam.StylePriority.UsePadding = false;
            this.tcReleaseParam.StylePriority.UseTextAlignment = false;
            this.tcReleaseParam.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcReleaseParam.Weight = 0.6346755478357748D;
            // 
            // tcProject
            // 
            this.tcProject.CanShrink = true;
            this.tcProject.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcProject.ForeColor = System.Drawing.Color.Black;
            this.tcProject.Name = "tcProject";
            this.tcProject.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.tcProject.StylePriority.UseFont = false;
            this.tcProject.StylePriority.UseForeColor = false;
            this.tcProject.StylePriority.UsePadding = false;
            this.tcProject.StylePriority.UseTextAlignment = false;
            this.tcProject.Text = "Project:";
            this.tcProject.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.tcProject.Weight = 0.3422918993625133D;
            this.tcProject.WordWrap = false;
            // 
            // tcProjectParam
            // 
            this.tcProjectParam.CanShrink = true;
            this.tcProjectParam.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?ProjectNames")});
            this.tcProjectParam.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcProjectParam.ForeColor = System.Drawing.Color.Black;
            this.tcProjectParam.Name = "tcProjectParam";
            this.tcProjectParam.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.tcProjectParam.StylePriority.UseFont = false;
            this.tcProjectParam.StylePriority.UseForeColor = false;
            this.tcProjectParam.StylePriority.UsePadding = false;
            this.tcProjectParam.StylePriority.UseTextAlignment = false;
            this.tcProjectParam.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcProjectParam.Weight = 0.7105218137076821D;
            // 
            // tcLastRun
            // 
            this.tcLastRun.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?LastRun")});
            this.tcLastRun.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcLastRun.ForeColor = System.Drawing.Color.Black;
            this.tcLastRun.Name = "tcLastRun";
            this.tcLastRun.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.tcLastRun.StylePriority.UseFont = false;
            this.tcLastRun.StylePriority.UseForeColor = false;
            this.tcLastRun.StylePriority.UsePadding = false;
            this.tcLastRun.StylePriority.UseTextAlignment = false;
            this.tcLastRun.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.tcLastRun.TextFormatString = "{0:La\\s\\t Run h:mm MMMM d}";
            this.tcLastRun.Weight = 0.99D;
            this.tcLastRun.WordWrap = false;
            // 
            // FilterName
            // 
            this.FilterName.Name = "FilterName";
            this.FilterName.Visible = false;
            // 
            // Releases
            // 
            this.Releases.Name = "Releases";
            this.Releases.Visible = false;
            // 
            // ProjectNames
            // 
            this.ProjectNames.Name = "ProjectNames";
            this.ProjectNames.Visible = false;
            // 
            // LastRun
            // 
            this.LastRun.Name = "LastRun";
            this.LastRun.Type = typeof(System.DateTime);
            this.LastRun.Visible = false;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.GroupHeader2,
            this.GroupFooter1});
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            this.DetailReport.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 0, 0, 0, 100F);
            this.DetailReport.ReportPrintOptions.DetailCountOnEmptyDataSource = 0;
            this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel3});
            this.Detail1.HeightF = 42F;
            this.Detail1.Name = "Detail1";
            this.Detail1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail1_BeforePrint);
            // 
            // xrPanel3
            // 
            this.xrPanel3.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrPanel3.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailDataTable});
            this.xrPanel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif([DataSource.CurrentRowIndex] % 2 = 0, \'LightGray\', [DataSource.Cur" +
                    "rentRowIndex] % 2 = 1, \'DarkGray\', ?)")});
            this.xrPanel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel3.Name = "xrPanel3";
            this.xrPanel3.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel3.StylePriority.UseBackColor = false;
            // 
            // detailDataTable
            // 
            this.detailDataTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.detailDataTable.LocationFloat = new DevExpress.Utils.PointFloat(10F, 0F);
            this.detailDataTable.Name = "detailDataTable";
            this.detailDataTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.detailDataRow});
            this.detailDataTable.SizeF = new System.Drawing.SizeF(930F, 42F);
            // 
            // detailDataRow
            // 
            this.detailDataRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6});
            this.detailDataRow.Name = "detailDataRow";
            this.detailDataRow.Weight = 1.6800000000000002D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.BackColor = System.Drawing.Color.White;
            this.xrTableCell2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrTableCell2.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseBackColor = false;
            this.xrTableCell2.StylePriority.UseBorderColor = false;
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UseForeColor = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "stringCell";
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.9360753040560862D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.BackColor = System.Drawing.Color.White;
            this.xrTableCell3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell3.CanGrow = false;
            this.xrTableCell3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell3.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseBorderColor = false;
            this.xrTableCell3.StylePriority.UseBorders = false;
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UseForeColor = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0}";
            xrSummary2.Func = DevExpress.XtraReports.UI.SummaryFunc.RecordNumber;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell3.Summary = xrSummary2;
            this.xrTableCell3.Text = "intCell";
            this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell3.TextTrimming = System.Drawing.StringTrimming.Word;
            this.xrTableCell3.Weight = 0.7625484370035058D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.BackColor = System.Drawing.Color.White;
            this.xrTableCell4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.xrTableCell4.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.StylePriority.UseBackColor = false;
            this.xrTableCell4.StylePriority.UseBorderColor = false;
            this.xrTableCell4.StylePriority.UseBorders = false;
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UseForeColor = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = "dateCell";
            this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell4.Weight = 0.8578669594163997D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = System.Drawing.Color.White;
            this.xrTableCell5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell5.CanShrink = true;
            this.xrTableCell5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText1});
            this.xrTableCell5.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseBorderColor = false;
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseForeColor = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = "richTextCell";
            this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell5.Weight = 2.349759971864504D;
            // 
            // xrRichText1
            // 
            this.xrRichText1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrRichText1.CanShrink = true;
            this.xrRichText1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText1.Name = "xrRichText1";
            this.xrRichText1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 1, 1, 1, 100F);
            this.xrRichText1.SerializableRtfString = resources.GetString("xrRichText1.SerializableRtfString");
            this.xrRichText1.SizeF = new System.Drawing.SizeF(275.2273F, 23F);
            this.xrRichText1.StylePriority.UseBorders = false;
            this.xrRichText1.StylePriority.UsePadding = false;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.BackColor = System.Drawing.Color.White;
            this.xrTableCell6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell6.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.StylePriority.UseBackColor = false;
            this.xrTableCell6.StylePriority.UseBorderColor = false;
            this.xrTableCell6.StylePriority.UseBorders = false;
            this.xrTableCell6.StylePriority.UseForeColor = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.Text = "doubleCell";
            this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell6.Weight = 0.7625318343246625D;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel2});
            this.GroupHeader2.HeightF = 25F;
            this.GroupHeader2.Name = "GroupHeader2";
            // 
            // xrPanel2
            // 
            this.xrPanel2.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrPanel2.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrPanel2.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel2.CanGrow = false;
            this.xrPanel2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailHeaderTable});
            this.xrPanel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif([DataSource.CurrentRowIndex] % 2 = 0, \'LightGray\', [DataSource.Cur" +
                    "rentRowIndex] % 2 = 1, \'DarkGray\', ?)")});
            this.xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(0.0001192093F, 0F);
            this.xrPanel2.Name = "xrPanel2";
            this.xrPanel2.SizeF = new System.Drawing.SizeF(949.9999F, 25F);
            // 
            // detailHeaderTable
            // 
            this.detailHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.detailHeaderTable.BackColor = System.Drawing.Color.White;
            this.detailHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(10F, 0F);
            this.detailHeaderTable.Name = "detailHeaderTable";
            this.detailHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.detailHeaderRow});
            this.detailHeaderTable.SizeF = new System.Drawing.SizeF(930F, 25F);
            this.detailHeaderTable.StylePriority.UseBackColor = false;
            // 
            // detailHeaderRow
            // 
            this.detailHeaderRow.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.detailHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailHeaderCell});
            this.detailHeaderRow.Name = "detailHeaderRow";
            this.detailHeaderRow.StylePriority.UseBorders = false;
            this.detailHeaderRow.Weight = 1D;
            // 
            // detailHeaderCell
            // 
            this.detailHeaderCell.BackColor = System.Drawing.Color.White;
            this.detailHeaderCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.detailHeaderCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.detailHeaderCell.CanShrink = true;
            this.detailHeaderCell.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.detailHeaderCell.ForeColor = System.Drawing.Color.Black;
            this.detailHeaderCell.Name = "detailHeaderCell";
            this.detailHeaderCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.detailHeaderCell.StylePriority.UseBackColor = false;
            this.detailHeaderCell.StylePriority.UseBorderColor = false;
            this.detailHeaderCell.StylePriority.UseBorders = false;
            this.detailHeaderCell.StylePriority.UseFont = false;
            this.detailHeaderCell.StylePriority.UseForeColor = false;
            this.detailHeaderCell.StylePriority.UsePadding = false;
            this.detailHeaderCell.StylePriority.UseTextAlignment = false;
            this.detailHeaderCell.Text = "headerCell";
            this.detailHeaderCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.detailHeaderCell.Weight = 0.5875000896453995D;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel4});
            this.GroupFooter1.HeightF = 10F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // xrPanel4
            // 
            this.xrPanel4.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrPanel4.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrPanel4.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel4.CanGrow = false;
            this.xrPanel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif([DataSource.CurrentRowIndex] % 2 = 0, \'LightGray\', [DataSource.Cur" +
                    "rentRowIndex] % 2 = 1, \'DarkGray\', ?)")});
            this.xrPanel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel4.Name = "xrPanel4";
            this.xrPanel4.SizeF = new System.Drawing.SizeF(950F, 10F);
            this.xrPanel4.StylePriority.UseBackColor = false;
            // 
            // DarkGrayStyle
            // 
            this.DarkGrayStyle.BackColor = System.Drawing.Color.DarkGray;
            this.DarkGrayStyle.Name = "DarkGrayStyle";
            this.DarkGrayStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // LightGrayStyle
            // 
            this.LightGrayStyle.BackColor = System.Drawing.Color.LightGray;
            this.LightGrayStyle.Name = "LightGrayStyle";
            // 
            // LinkedItemsReport
            // 
            this.LinkedItemsReport.BackColor = System.Drawing.Color.Transparent;
            this.LinkedItemsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.LinkedItemDetail,
            this.LinkedItemsHeader});
            this.LinkedItemsReport.DataMember = "LinkedItems";
            this.LinkedItemsReport.Level = 1;
            this.LinkedItemsReport.Name = "LinkedItemsReport";
            this.LinkedItemsReport.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.LinkedItemsReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.LinkedItemsReport.Visible = false;
            // 
            // LinkedItemDetail
            // 
            this.LinkedItemDetail.BackColor = System.Drawing.Color.Transparent;
            this.LinkedItemDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel6});
            this.LinkedItemDetail.HeightF = 42F;
            this.LinkedItemDetail.Name = "LinkedItemDetail";
            // 
            // xrPanel6
            // 
            this.xrPanel6.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrPanel6.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedItemDetailTable});
            this.xrPanel6.EvenStyleName = "LightGrayStyle";
            this.xrPanel6.LocationFloat = new DevExpress.Utils.PointFloat(0.0001192093F, 0F);
            this.xrPanel6.Name = "xrPanel6";
            this.xrPanel6.OddStyleName = "DarkGrayStyle";
            this.xrPanel6.SizeF = new System.Drawing.SizeF(950F, 42F);
            this.xrPanel6.StylePriority.UsePadding = false;
            // 
            // linkedItemDetailTable
            // 
            this.linkedItemDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(30.33512F, 0F);
            this.linkedItemDetailTable.Name = "linkedItemDetailTable";
            this.linkedItemDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.linkedItemDetailRow});
            this.linkedItemDetailTable.SizeF = new System.Drawing.SizeF(379.0108F, 42F);
            // 
            // linkedItemDetailRow
            // 
            this.linkedItemDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.linkedItemEntityCell,
            this.linkedItemTitleCell});
            this.linkedItemDetailRow.Name = "linkedItemDetailRow";
            this.linkedItemDetailRow.Weight = 1.6800000000000002D;
            // 
            // linkedItemEntityCell
            // 
            this.linkedItemEntityCell.BackColor = System.Drawing.Color.White;
            this.linkedItemEntityCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.linkedItemEntityCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.linkedItemEntityCell.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkedItemEntityCell.ForeColor = System.Drawing.Color.Black;
            this.linkedItemEntityCell.Name = "linkedItemEntityCell";
            this.linkedItemEntityCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.linkedItemEntityCell.StylePriority.UseBackColor = false;
            this.linkedItemEntityCell.StylePriority.UseBorderColor = false;
            this.linkedItemEntityCell.StylePriority.UseBorders = false;
            this.linkedItemEntityCell.StylePriority.UseFont = false;
            this.linkedItemEntityCell.StylePriority.UseForeColor = false;
            this.linkedItemEntityCell.StylePriority.UsePadding = false;
            this.linkedItemEntityCell.StylePriority.UseTextAlignment = false;
            this.linkedItemEntityCell.Text = "linkedItemEntityCell";
            this.linkedItemEntityCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.linkedItemEntityCell.Weight = 0.7207999377331992D;
            // 
            // linkedItemTitleCell
            // 
            this.linkedItemTitleCell.BackColor = System.Drawing.Color.White;
            this.linkedItemTitleCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            this.linkedItemTitleCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.linkedItemTitleCell.CanGrow = false;
            this.linkedItemTitleCell.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.linkedItemTitleCell.ForeColor = System.Drawing.Color.Black;
            this.linkedItemTitleCell.Name = "linkedItemTitleCell";
            this.linkedItemTitleCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.linkedItemTitleCell.StylePriority.UseBackColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorderColor = false;
            this.linkedItemTitleCell.StylePriority.UseBorders = false;
            this.linkedItemTitleCell.StylePriority.UseFont = false;
            this.linkedItemTitleCell.StylePriority.UseForeColor = false;
            this.linkedItemTitleCell.StylePriority.UsePadding = false;
            this.linkedItemTitleCell.StylePriority.UseTextAlignment = false;
            this.linkedItemTitleCell.Text = "linkedItemTitleCell";
            this.linkedItemTitleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.linkedItemTitleCell.TextTrimming = System.Drawing.StringTrimming.Word;
            this.linkedItemTitleCell.Weight = 1.5894472235844437D;
            // 
            // LinkedItemsHeader
            // 
            this.LinkedItemsHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel5});
            this.LinkedItemsHeader.HeightF = 37F;
            this.LinkedItemsHeader.Name = "LinkedItemsHeader";
            // 
            // xrPanel5
            // 
            this.xrPanel5.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)((DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right)));
            this.xrPanel5.BackColor = System.Drawing.Color.DarkGray;
            this.xrPanel5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedItemHeaderTable,
            this.xrLabel1});
            this.xrPanel5.EvenStyleName = "LightGrayStyle";
            this.xrPanel5.LocationFloat = new DevExpress.Utils.PointFloat(0.0001192093F, 0F);
            this.xrPanel5.Name = "xrPanel5";
            this.xrPanel5.OddStyleName = "DarkGrayStyle";
            this.xrPanel5.SizeF = new System.Drawing.SizeF(950F, 37F);
            // 
            // linkedItemHeaderTable
            // 
            this.linkedItemHeaderTable.BackColor = System.Drawing.Color.White;
            this.linkedItemHeaderTable.LocationFloat = new DevExpress.Utils.PointFloat(30.33524F, 12F);
            this.linkedItemHeaderTable.Name = "linkedItemHeaderTable";
            this.linkedItemHeaderTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.linkedItemHeaderRow});
            this.linkedItemHeaderTable.SizeF = new System.Drawing.SizeF(379.0107F, 25F);
            this.linkedItemHeaderTable.StylePriority.UseBackColor = false;
            // 
            // linkedItemHeaderRow
            // 
            this.linkedItemHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.LinkedEntity,
            this.LinkedTitle});
            this.linkedItemHeaderRow.Name = "linkedItemHeaderRow";
            this.linkedItemHeaderRow.Weight = 1D;
            // 
            // LinkedEntity
            // 
            this.LinkedEntity.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.LinkedEntity.ForeColor = System.Drawing.Color.Black;
            this.LinkedEntity.Name = "LinkedEntity";
            this.LinkedEntity.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.LinkedEntity.StylePriority.UseFont = false;
            this.LinkedEntity.StylePriority.UseForeColor = false;
            this.LinkedEntity.StylePriority.UsePadding = false;
            this.LinkedEntity.StylePriority.UseTextAlignment = false;
            this.LinkedEntity.Text = "Entity";
            this.LinkedEntity.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.LinkedEntity.Weight = 0.12715240000422656D;
            // 
            // LinkedTitle
            // 
            this.LinkedTitle.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.LinkedTitle.ForeColor = System.Drawing.Color.Black;
            this.LinkedTitle.Name = "LinkedTitle";
            this.LinkedTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.LinkedTitle.StylePriority.UseFont = false;
            this.LinkedTitle.StylePriority.UseForeColor = false;
            this.LinkedTitle.StylePriority.UsePadding = false;
            this.LinkedTitle.StylePriority.UseTextAlignment = false;
            this.LinkedTitle.Text = "Title";
            this.LinkedTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.LinkedTitle.Weight = 0.280385960758067D;
            // 
            // xrLabel1
            // 
            this.xrLabel1.BackColor = System.Drawing.Color.White;
            this.xrLabel1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabel1.ForeColor = System.Drawing.Color.Black;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(30.33524F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(20, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(379.0107F, 12F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Linked Items:";
            // 
            // linkedDefectsReport
            // 
            this.linkedDefectsReport.CanShrink = true;
            this.linkedDefectsReport.LocationFloat = new DevExpress.Utils.PointFloat(0.0001430511F, 0F);
            this.linkedDefectsReport.Name = "linkedDefectsReport";
            this.linkedDefectsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedDefects();
            this.linkedDefectsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedDefectsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedDefectsReport_BeforePrint);
            // 
            // linkedRequirementsReport
            // 
            this.linkedRequirementsReport.CanShrink = true;
            this.linkedRequirementsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedRequirementsReport.Name = "linkedRequirementsReport";
            this.linkedRequirementsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedRequirements();
            this.linkedRequirementsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedRequirementsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedRequirementsReport_BeforePrint);
            // 
            // linkedProjectTasksReport
            // 
            this.linkedProjectTasksReport.CanShrink = true;
            this.linkedProjectTasksReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedProjectTasksReport.Name = "linkedProjectTasksReport";
            this.linkedProjectTasksReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedProjectTasks();
            this.linkedProjectTasksReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedProjectTasksReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedProjectTasksReport_BeforePrint);
            // 
            // linkedContactsReport
            // 
            this.linkedContactsReport.CanShrink = true;
            this.linkedContactsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedContactsReport.Name = "linkedContactsReport";
            this.linkedContactsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedContacts();
            this.linkedContactsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedContactsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedContactsReport_BeforePrint);
            // 
            // linkedTestsReport
            // 
            this.linkedTestsReport.CanShrink = true;
            this.linkedTestsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestsReport.Name = "linkedTestsReport";
            this.linkedTestsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTests();
            this.linkedTestsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestsReport_BeforePrint);
            // 
            // linkedReleasesReport
            // 
            this.linkedReleasesReport.CanShrink = true;
            this.linkedReleasesReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedReleasesReport.Name = "linkedReleasesReport";
            this.linkedReleasesReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedReleases();
            this.linkedReleasesReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedReleasesReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedReleasesReport_BeforePrint);
            // 
            // linkedTestSetsReport
            // 
            this.linkedTestSetsReport.CanShrink = true;
            this.linkedTestSetsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestSetsReport.Name = "linkedTestSetsReport";
            this.linkedTestSetsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestSets();
            this.linkedTestSetsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestSetsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestSetsReport_BeforePrint);
            // 
            // linkedTestConfigurationsReport
            // 
            this.linkedTestConfigurationsReport.CanShrink = true;
            this.linkedTestConfigurationsReport.LocationFloat = new DevExpress.Utils.PointFloat(0.0001430511F, 0F);
            this.linkedTestConfigurationsReport.Name = "linkedTestConfigurationsReport";
            this.linkedTestConfigurationsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestConfigurations();
            this.linkedTestConfigurationsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestConfigurationsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestConfigurationsReport_BeforePrint);
            // 
            // linkedListsReport
            // 
            this.linkedListsReport.CanShrink = true;
            this.linkedListsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedListsReport.Name = "linkedListsReport";
            this.linkedListsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedLists();
            this.linkedListsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedListsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedListsReport_BeforePrint);
            // 
            // linkedTestRunResults
            // 
            this.linkedTestRunResults.CanShrink = true;
            this.linkedTestRunResults.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestRunResults.Name = "linkedTestRunResults";
            this.linkedTestRunResults.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestRunResults();
            this.linkedTestRunResults.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestRunResults.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.LinkedTestRunResults_BeforePrint);
            // 
            // AdHocReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.ReportHeader,
            this.DetailReport,
            this.LinkedItemsReport});
            this.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 50);
            this.PageHeight = 2000;
            this.PageWidth = 950;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.FilterName,
            this.Releases,
            this.ProjectNames,
            this.LastRun});
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.DarkGrayStyle,
            this.LightGrayStyle});
            this.Version = "18.2";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.AdHocReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richTextHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedItemHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #endregion

        #region Controls

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRTable headerTable;
        private DevExpress.XtraReports.UI.XRTableRow headerRow;
        /// <summary>
        /// The style template for top-level header cells. PrepareHeaders removes it from headerRow,
        /// but this field keeps it for CopySettingsFromCell.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell headerCell;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.Parameters.Parameter ProjectNames;
        private DevExpress.XtraReports.Parameters.Parameter FilterName;
        private DevExpress.XtraReports.Parameters.Parameter Releases;
        private DevExpress.XtraReports.UI.XRTable reportHeaderTable;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        /// <summary>
        /// Shows a Count summary formatted as "{0} Records". PrepareHeaders binds it to the first
        /// column so there are records to count.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell tcTotalRecord;
        private DevExpress.XtraReports.UI.XRTableCell tcFilter;
        private DevExpress.XtraReports.UI.XRTableCell tcFilterParam;
        private DevExpress.XtraReports.UI.XRTableCell tcRelease;
        private DevExpress.XtraReports.UI.XRTableCell tcReleaseParam;
        private DevExpress.XtraReports.UI.XRTableCell tcProject;
        private DevExpress.XtraReports.UI.XRTableCell tcProjectParam;
        /// <summary>
        /// Shows the LastRun parameter through an expression binding, using its own date format
        /// string.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell tcLastRun;
        private DevExpress.XtraReports.Parameters.Parameter LastRun;
        /// <summary>
        /// The child band at level 0. PrepareHeaders sets its DataMember to ChildItems and hides it
        /// when no child columns exist.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRTable detailDataTable;
        private DevExpress.XtraReports.UI.XRTableRow detailDataRow;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRRichText xrRichText1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRTable detailHeaderTable;
        private DevExpress.XtraReports.UI.XRTableRow detailHeaderRow;
        /// <summary>
        /// The style template for child header cells. Like headerCell, it leaves its row but stays
        /// reachable through this field.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell detailHeaderCell;
        /// <summary>
        /// The designer rich text, which supplies the borders and starting padding for the
        /// generated rich text controls and shares their BeforePrint handler.
        /// </summary>
        private DevExpress.XtraReports.UI.XRRichText richTextHolder;
        private DevExpress.XtraReports.UI.XRPanel detailPanel;
        private DevExpress.XtraReports.UI.XRPanel xrPanel2;
        private DevExpress.XtraReports.UI.XRPanel xrPanel3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRPanel xrPanel4;
        private DevExpress.XtraReports.UI.XRControlStyle DarkGrayStyle;
        private DevExpress.XtraReports.UI.XRControlStyle LightGrayStyle;
        /// <summary>
        /// The level 1 band over LinkedItems. It is invisible by the designer setting, and its two
        /// cells are bound at the end of PrepareHeaders.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand LinkedItemsReport;
        private DevExpress.XtraReports.UI.DetailBand LinkedItemDetail;
        private DevExpress.XtraReports.UI.GroupHeaderBand LinkedItemsHeader;
        private DevExpress.XtraReports.UI.XRPanel xrPanel6;
        private DevExpress.XtraReports.UI.XRTable linkedItemDetailTable;
        private DevExpress.XtraReports.UI.XRTableRow linkedItemDetailRow;
        private DevExpress.XtraReports.UI.XRTableCell linkedItemEntityCell;
        private DevExpress.XtraReports.UI.XRTableCell linkedItemTitleCell;
        private DevExpress.XtraReports.UI.XRPanel xrPanel5;
        private DevExpress.XtraReports.UI.XRTable linkedItemHeaderTable;
        private DevExpress.XtraReports.UI.XRTableRow linkedItemHeaderRow;
        private DevExpress.XtraReports.UI.XRTableCell LinkedEntity;
        private DevExpress.XtraReports.UI.XRTableCell LinkedTitle;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// One of the sub bands of Detail. Each holds a single linked-item subreport whose
        /// BeforePrint handler passes its item type to BindLinkedItemSubreport.
        /// </summary>
        private DevExpress.XtraReports.UI.SubBand LinkedDefectsBand;
        private DevExpress.XtraReports.UI.XRSubreport linkedDefectsReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedRequirementsReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedProjectTasksReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedContactsReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedTestsReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedReleasesReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedTestSetsReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedTestConfigurationsReport;
        private DevExpress.XtraReports.UI.XRSubreport linkedListsReport;
        private DevExpress.XtraReports.UI.SubBand LinkedRequirementsBand;
        private DevExpress.XtraReports.UI.SubBand LinkedProjectTasksBand;
        private DevExpress.XtraReports.UI.SubBand LinkedContactsBand;
        private DevExpress.XtraReports.UI.SubBand LinkedTestsBand;
        private DevExpress.XtraReports.UI.SubBand LinkedReleasesBand;
        private DevExpress.XtraReports.UI.SubBand LinkedTestSetsBand;
        private DevExpress.XtraReports.UI.SubBand LinkedTestConfigurationsBand;
        private DevExpress.XtraReports.UI.SubBand LinkedListsBand;
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
		/// <summary>
		/// Unlike the other bands, Detail is public, so code outside the class can reach the main
		/// detail band.
		/// </summary>
		public DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// The last sub band of Detail: a 10-high panel with alternating even and odd gray styles
        /// that spaces one record from the next.
        /// </summary>
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.SubBand LinkedTestRunResultsBand;
        private DevExpress.XtraReports.UI.XRSubreport linkedTestRunResults;

        #endregion

    }


}
