/*
 * Builds a DevExpress report whose columns are created at run time from a list of ReportColumnInfo
 * entries; the cells placed in the designer serve only as style templates. PrepareHeaders clears
 * the designer rows and copies each template's look into new header and data cells. It binds those
 * cells to paths under Item., ChildItems. or TimeInStatusItems., moves child columns into the
 * nested DetailReport band, and widens the page when the top-level columns do not fit. It also
 * creates the fonts that richTextHolder_BeforePrint reads, so it has to run before the report
 * prints. While printing, AdHocReport_BeforePrint shows or hides the column header and rows
 * depending on whether there is data, and each rich text value is rewritten with the data font.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using ReportEngine.Entity;
using ReportEngine.Entity.Enum;
using ReportEngine.Reports.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraRichEdit;

namespace ReportEngine.Reports {
  /// <summary>
  /// The state shared across calls is the isFirstRow flag and the five fonts, which PrepareHeaders
  /// creates and Dispose releases.
  /// </summary>
  public class TimeInStatusReport : XtraReport, IAdHocReport, ILorbevelReport {
    /// <summary>
    /// Starts true and is written only by Detail_AfterPrint, which sets it to false. Nothing sets
    /// it back, so a second print run of the same instance starts with it already false.
    /// </summary>
    private bool isFirstRow = true;
    /// <summary>
    /// All five fonts are Verdana sized in pixels and stay null until PrepareHeaders runs, which is
    /// why Dispose checks each one for null.
    /// </summary>
    private Font _headerFont;
    private Font _dataFont;
    private Font _dataBoldFont;
    private Font _reportHeaderFont;
    private Font _reportHeaderBoldFont;

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeInStatusReport" /> class.
    /// </summary>
    public TimeInStatusReport() {
      // Builds the bands, parameters and template cells that PrepareHeaders later reads from and
      // clears out of their rows.
      InitializeComponent();
      // Makes RTF export write the whole report as one continuous document instead of one section
      // per page.
      ExportOptions.Rtf.ExportMode = RtfExportMode.SingleFile;
    }

    /// <summary>
    /// Read only by Date columns in PrepareHeaders, so it must be set before that call. It holds a
    /// plain .NET date format without braces, such as "dd.MM.yyyy".
    /// </summary>
    public string DateTimeFormat { get; set; }

    /// <summary>
    /// Each entry in columnInfos yields a header cell and a data cell, placed left to right in list
    /// order. Call this before printing or exporting, because the bindings, fonts and page width
    /// all come from it.
    /// </summary>
    public void PrepareHeaders(IEnumerable<ReportColumnInfo> columnInfos) {
      ((ISupportInitialize)headerTable).BeginInit();
      ((ISupportInitialize)dataTable).BeginInit();
      ((ISupportInitialize)detailHeaderTable).BeginInit();
      ((ISupportInitialize)detailDataTable).BeginInit();

      // The cells are copied into a list before removal because removing from the live collection
      // while enumerating it would break the loop; any cells left from the designer or an earlier
      // call are cleared.
      foreach (XRTableCell cell in new System.Collections.Generic.List<XRTableCell>(headerRow.Cells)) {
        headerRow.Cells.Remove(cell);
      }
      foreach (XRTableCell cell in new System.Collections.Generic.List<XRTableCell>(dataRow.Cells)) {
        dataRow.Cells.Remove(cell);
      }

      // The list is built once, so the input sequence is enumerated a single time even though Any,
      // First and the loop all read it.
      var colList = columnInfos.ToList();
      if (colList.Any()) {
        // The record count cell is bound to the first column only so that its Count summary has a
        // field to count; with an empty column list it stays unbound.
        tcTotalRecord.DataBindings.Add(new XRBinding("Text", null, "Item." + colList.First().PropertyName));
      }

      // Sums the widths of the spacers and top-level columns; at the end it is compared with
      // PageWidth to decide whether the page must grow.
      int currentLength = 0;
      int detailLength = 0;

      // The fonts are kept in fields so that Dispose can release them; each call replaces them
      // without disposing the previous ones.
      _headerFont = new Font("Verdana", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
      _dataFont = new Font("Verdana", 15f, FontStyle.Regular, GraphicsUnit.Pixel);
      _dataBoldFont = new Font("Verdana", 15f, FontStyle.Bold, GraphicsUnit.Pixel);

      _reportHeaderFont = new Font("Verdana", 17f, FontStyle.Regular, GraphicsUnit.Pixel);
      _reportHeaderBoldFont = new Font("Verdana", 17f, FontStyle.Bold, GraphicsUnit.Pixel);

      // These assignments replace the Arial fonts set in the designer, so the report header uses
      // the Verdana pixel fonts as well.
      tcTotalRecord.Font = _reportHeaderBoldFont;
      tcFilter.Font = _reportHeaderBoldFont;
      tcFilterParam.Font = _reportHeaderFont;
      tcRelease.Font = _reportHeaderBoldFont;
      tcReleaseParam.Font = _reportHeaderFont;
      tcProject.Font = _reportHeaderBoldFont;
      tcProjectParam.Font = _reportHeaderFont;
      tcLastRun.Font = _reportHeaderFont;
      // The nested band walks the ChildItems collection of each item, which matches the
      // "ChildItems." binding path given to child columns below.
      DetailReport.DataMember = "ChildItems";
      foreach (XRTableCell cell in new System.Collections.Generic.List<XRTableCell>(detailHeaderRow.Cells)) {
        detailHeaderRow.Cells.Remove(cell);
      }
      foreach (XRTableCell cell in new System.Collections.Generic.List<XRTableCell>(detailDataRow.Cells)) {
        detailDataRow.Cells.Remove(cell);
      }

      //Add a column spacer
      var newCell = new XRTableCell();
      // The leading spacer takes its look from the designer header cell, so it is drawn with that
      // cell's borders and background.
      CopySettingsFromCell(headerCell, newCell);
      newCell.WidthF = 10f;
      headerRow.Cells.Add(newCell);
      // The spacer's 10 counts toward currentLength.
      currentLength += newCell.Width;

      foreach (var columnInfo in colList) {

        var headerCell = new XRTableCell();
        // Child headers copy the detail header template, so they lose the full border of the main
        // header.
        CopySettingsFromCell(columnInfo.IsChildField ? detailHeaderCell : this.headerCell, headerCell);
        headerCell.Font = _headerFont;
        headerCell.Text = columnInfo.HeaderText;
        // Cell names come from PropertyName, so two columns with the same property name get the
        // same cell names.
        headerCell.Name = columnInfo.PropertyName + "HeaderCell";

        var dataCell = new XRTableCell();
        dataCell.Name = columnInfo.PropertyName + "Cell";

        // Columns named with the "__TimeIn" prefix always bind under "TimeInStatusItems.", even
        // when flagged as child fields; other child fields bind under "ChildItems.", and the rest
        // under "Item.".
        var dataBinding = columnInfo.PropertyName.StartsWith("__TimeIn") ? "TimeInStatusItems." + columnInfo.PropertyName : ((columnInfo.IsChildField) ? "ChildItems." + columnInfo.PropertyName : "Item." + columnInfo.PropertyName);
        // Child columns go into the detail band, so a multiplier of 0 keeps them out of the width
        // sum that decides whether the page must widen.
        int multiplier = columnInfo.IsChildField ? 0 : 1;
        // String, Html and unknown types are sized by weight, a share of the row; Int, Double and
        // Date take the fixed width of their template cell.
        switch (columnInfo.ColumnType) {
          // String Cell
          case FieldType.String:
            CopySettingsFromCell(stringCell, dataCell);
            // A row gives each cell space in proportion to its weight among that row's cells, so
            // the header and data cells get the same weight to stay aligned.
            dataCell.Weight = columnInfo.Weight;
            headerCell.Weight = columnInfo.Weight;
            headerCell.TextAlignment = TextAlignment.MiddleLeft;
            dataCell.DataBindings.Add("Text", null, dataBinding);
            // Weighted columns are measured as a share of the current page width; for example, a
            // weight of 0.5 on the 950 wide page adds 475.
            currentLength += (int)(columnInfo.Weight * this.PageWidth) * multiplier;
            break;
          // Integer Cell
          case FieldType.Int:
            // Numbers copy the right alignment of the int template, and the header matches it.
            CopySettingsFromCell(intCell, dataCell);
            headerCell.TextAlignment = TextAlignment.MiddleRight;
            dataCell.DataBindings.Add("Text", null, dataBinding);
            // Fixed width types take their width from the designer template cell rather than from
            // the column weight.
            headerCell.SizeF = new SizeF(this.intCell.WidthF, headerCell.HeightF);
            dataCell.SizeF = new SizeF(this.intCell.WidthF, dataCell.HeightF);
            currentLength += this.intCell.Width * multiplier;
            detailLength += this.intCell.Width * multiplier;
            break;
          // Double Cell
          case FieldType.Double:
            CopySettingsFromCell(doubleCell, dataCell);
            headerCell.TextAlignment = TextAlignment.MiddleRight;
            dataCell.DataBindings.Add("Text", null, dataBinding);
            headerCell.SizeF = new SizeF(this.doubleCell.WidthF, headerCell.HeightF);
            dataCell.SizeF = new SizeF(this.doubleCell.WidthF, dataCell.HeightF);
            currentLength += this.doubleCell.Width * multiplier;
            // The detail width adds the int template's width here, not the double template's.
            detailLength += this.intCell.Width * multiplier;
            break;
          // Date Cell
          case FieldType.Date:
            CopySettingsFromCell(dateCell, dataCell);
            // An empty or whitespace format falls back to MM/dd/yyyy, and that fallback is written
            // back to the property, so later calls reuse it.
            if (string.IsNullOrWhiteSpace(this.DateTimeFormat)) this.DateTimeFormat = "MM/dd/yyyy";
            // The doubled braces yield a composite format such as "{0:MM/dd/yyyy}" for the
            // binding.
            string dateFormat = string.Format("{{0:{0}}}", this.DateTimeFormat);
            dataCell.DataBindings.Add("Text", null, dataBinding, dateFormat);
            headerCell.SizeF = new SizeF(this.dateCell.WidthF, headerCell.HeightF);
            dataCell.SizeF = new SizeF(this.dateCell.WidthF, dataCell.HeightF);
            currentLength += this.dateCell.Width * multiplier;
            // dataCell was just resized to the date template's width, so this adds the same amount
            // as dateCell.Width.
            detailLength += dataCell.Width * multiplier;
            break;
          // Html Cell
          case FieldType.Html:
            // An Html column leaves the cell's own Text unbound; the value is shown by an
            // XRRichText placed inside the cell.
            CopySettingsFromCell(richTextCell, dataCell);
            var innerRich = new XRRichText();
            innerRich.CanShrink = true;
            innerRich.Name = columnInfo.PropertyName + "Holder";
            innerRich.Borders = this.richTextHolder.Borders;
            innerRich.Padding = this.richTextHolder.Padding;
            // Binding the Html property makes the control parse the value as HTML, and
            // richTextHolder_BeforePrint then works on the Rtf the control produces from it.
            innerRich.DataBindings.Add("Html", null, dataBinding);
            // Each inner rich text box reuses the designer box's handler, so every rendered value
            // gets the font change and loses a trailing break.
            innerRich.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.richTextHolder_BeforePrint);
            innerRich.Location = new System.Drawing.Point(0, 0);
            // Anchored on both sides, the box stretches with the cell when the table recomputes
            // column widths.
            innerRich.AnchorHorizontal = HorizontalAnchorStyles.Both;
            innerRich.AnchorVertical = VerticalAnchorStyles.None;
            // This padding replaces the one copied from richTextHolder two lines above, so only
            // the top padding of 10 is applied.
            innerRich.Padding = new PaddingInfo(0, 0, 10, 0);
            dataCell.Controls.Add(innerRich);

            dataCell.Weight = columnInfo.Weight;
            headerCell.Weight = columnInfo.Weight;
            headerCell.TextAlignment = TextAlignment.MiddleLeft;
            currentLength += (int)(columnInfo.Weight * this.PageWidth) * multiplier;
            break;
          // Default
          default:
            CopySettingsFromCell(stringCell, dataCell);
            dataCell.Weight = columnInfo.Weight;
            headerCell.Weight = columnInfo.Weight;
            headerCell.TextAlignment = TextAlignment.MiddleLeft;
            dataCell.DataBindings.Add("Text", null, dataBinding);
            currentLength += (int)(columnInfo.Weight * this.PageWidth) * multiplier;
            break;
        }

        // Applied after CopySettingsFromCell, so every data cell uses _dataFont. The bold int and
        // italic date template fonts do not carry over, and only borders, padding, colors and
        // alignment come from the templates.
        dataCell.Font = _dataFont;
        // Child columns go into the detail tables under each item; every other column goes into
        // the main header and data rows.
        if (columnInfo.IsChildField) {
          #region Child Field Header
          var line = new XRLine();
          line.AnchorVertical = VerticalAnchorStyles.Both;
          line.AnchorHorizontal = HorizontalAnchorStyles.Both;
          // A slanted line with a height of 1 is drawn as a horizontal rule.
          line.LineDirection = LineDirection.Slant;
          line.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
          line.LineWidth = 1f;
          // The rule sits on the bottom pixel of the header cell and stops 40 short of its right
          // edge.
          line.Location = new Point(0, headerCell.Height - 1);
          line.Size = new Size(headerCell.Width - 40, 1);

          // The rule and the label are added as child controls, so they draw on top of the header
          // cell.
          headerCell.Controls.Add(line);

          var innerLabel = new XRLabel();
          innerLabel.Font = _headerFont;
          // The label is 2 shorter than the cell so that it does not cover the rule drawn on the
          // bottom line.
          innerLabel.SizeF = new SizeF(headerCell.SizeF.Width, headerCell.SizeF.Height - 2);
          innerLabel.AnchorVertical = VerticalAnchorStyles.Both;
          innerLabel.AnchorHorizontal = HorizontalAnchorStyles.Both;
          innerLabel.Text = headerCell.Text;
          innerLabel.ForeColor = headerCell.ForeColor;
          // Placed 5 in from the left, the label keeps the cell's left padding of 5 copied from
          // detailHeaderCell.
          innerLabel.Location = new Point(5, 0);

          innerLabel.TextAlignment = TextAlignment.MiddleLeft;
          headerCell.TextAlignment = TextAlignment.MiddleLeft;
          headerCell.Controls.Add(innerLabel);
          // The extra left padding of 10 pushes the cell's own text away from the label, which is
          // placed at x = 5.
          headerCell.Padding = new PaddingInfo(headerCell.Padding.Left + 10, headerCell.Padding.Right, headerCell.Padding.Top, headerCell.Padding.Bottom, headerCell.Padding.Dpi);

          // detailHeaderRow gains exactly one cell per child column, which the count after the
          // loop relies on.
          detailHeaderRow.Cells.Add(headerCell);
          #endregion
          #region child field data
          // Every child column adds its own numbering cell, giving "1.", "2.", and so on,
          // restarting on each page; several child columns therefore repeat the number.
          var rowIndex = new XRTableCell();
          // The numbering cell starts from the int template's look, and its alignment, font, size
          // and borders are then overridden.
          CopySettingsFromCell(intCell, rowIndex);
          rowIndex.TextAlignment = TextAlignment.TopRight;
          rowIndex.Font = _dataBoldFont;
          // The numbering column has a fixed width of 45, whatever the weight of the value column
          // next to it.
          rowIndex.SizeF = new SizeF(45, dataCell.HeightF);
          var summary = new XRSummary();
          summary.FormatString = "{0}.";
          summary.Func = SummaryFunc.RecordNumber;
          summary.Running = SummaryRunning.Page;
          rowIndex.Summary = summary;
          // The added top padding of 11 matches the padding given to the child data cell, so the
          // number and the value line up.
          rowIndex.Padding = new PaddingInfo(rowIndex.Padding.Left, rowIndex.Padding.Right, rowIndex.Padding.Top + 11, rowIndex.Padding.Bottom, rowIndex.Padding.Dpi);
          rowIndex.Borders = BorderSide.None;
          detailDataRow.Cells.Add(rowIndex);

          // Top alignment makes values that wrap onto several lines start level with their row
          // number.
          dataCell.TextAlignment = TextAlignment.TopLeft;
          dataCell.Padding = new PaddingInfo(dataCell.Padding.Left, dataCell.Padding.Right, dataCell.Padding.Top + 11, dataCell.Padding.Bottom, dataCell.Padding.Dpi);
          dataCell.Borders = BorderSide.None;
          detailDataRow.Cells.Add(dataCell);
          #endregion
        } else {
          // Spacers are added to headerRow only, so headerRow ends with two more cells than
          // dataRow.
          headerRow.Cells.Add(headerCell);
          dataRow.Cells.Add(dataCell);
        }
      }


      //Add a column spacer
      newCell = new XRTableCell();
      // This reads the class field headerCell again, since the loop variable of the same name is
      // out of scope, so both spacers match.
      CopySettingsFromCell(headerCell, newCell);
      newCell.WidthF = 10f;
      headerRow.Cells.Add(newCell);
      currentLength += newCell.Width;

      // The page only ever grows: with a 10 wide spacer at each end and columns adding up to 1200,
      // the total of 1220 becomes the new width, and a narrower total leaves the 950 default in
      // place.
      if (currentLength > this.PageWidth) {
        // With PaperKind set to Custom, the PageWidth assigned next is kept instead of a standard
        // paper size.
        this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
        this.PageWidth = currentLength;
      }
      // After the clearing at the top, this list holds only the child header cells added in the
      // loop, so its count is the number of child columns.
      var visibles = new System.Collections.Generic.List<XRTableCell>(detailHeaderRow.Cells);
      // With no child columns the whole child band is hidden, so no empty sub table is printed
      // under each item.
      if (visibles.Count <= 0) {
        // Nothing in this method sets Visible back to true, so a hidden band stays hidden on this
        // instance.
        DetailReport.Visible = false;
      }

      ((ISupportInitialize)detailDataTable).EndInit();
      // Each EndInit closes a BeginInit from the top of the method, and PerformLayout then
      // recomputes the cell sizes of the rebuilt rows.
      detailDataTable.PerformLayout();
      ((ISupportInitialize)detailHeaderTable).EndInit();
      detailHeaderTable.PerformLayout();
      ((ISupportInitialize)dataTable).EndInit();
      dataTable.PerformLayout();
      ((ISupportInitialize)headerTable).EndInit();
      headerTable.PerformLayout();
      ((ISupportInitialize)detailHeaderTable).EndInit();
      detailHeaderTable.PerformLayout();
      ((ISupportInitialize)detailDataTable).EndInit();
      detailDataTable.PerformLayout();
    }

    /// <summary>
    /// Copies nine visual properties only. Width, weight, text, bindings, summaries and CanGrow are
    /// not copied, so callers set sizes themselves.
    /// </summary>
    private void CopySettingsFromCell(XRTableCell copyFrom, XRTableCell copyTo) {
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

    private void intCell_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
    }

    private void dateCell_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
    }

    private void doubleCell_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
    }

    #region Show/Hide Report and Detail
    /// <summary>
    /// Wired to the report's BeforePrint, so it runs once per document build, before any band
    /// prints.
    /// </summary>
    private void AdHocReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
      // An empty data source, or one that is not an object sequence, hides the column header and
      // the detail rows, while the report header still prints.
      if (!(DataSource is IEnumerable<object> data) || !data.Any()) {
        // GroupHeader1 holds the column title table, which also repeats at the top of every page.
        GroupHeader1.Visible = false;
        Detail.Visible = false;
      } else {
        GroupHeader1.Visible = true;
        Detail.Visible = true;
      }
    }

    private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
      if (isFirstRow) {
        return;
      }
    }

    /// <summary>
    /// Wired to Detail.AfterPrint, so the sender is the DetailBand and the flag becomes false once
    /// the first main row has printed.
    /// </summary>
    private void Detail_AfterPrint(object sender, EventArgs e) {
      // A sender other than DetailBand cannot clear the flag while the first row is still pending.
      if (isFirstRow && !(sender is DetailBand)) {
        return;
      }
      isFirstRow = false;
    }

    private void dataTable_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
      if (isFirstRow) {
        return;
      }
    }

    private void dataTable_AfterPrint(object sender, EventArgs e) {
      if (isFirstRow) {
        return;
      }
    }
    #endregion

    private void Detail1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
    }

    /// <summary>
    /// The RTF is passed through a document server so that its default font follows _dataFont; a
    /// single trailing line break is dropped so the box does not print an empty last line.
    /// </summary>
    private void richTextHolder_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
      // The cast lets the designer box and every inner box share this handler; senders of any
      // other type are ignored.
      var xrrt = sender as XRRichText;
      if (xrrt == null) return;
      // A new document server is made for each printed value and disposed by the using block, so
      // no state carries from one row to the next.
      var doc = new RichEditDocumentServer();

      using (doc) {
        doc.RtfText = xrrt.Rtf;
        // Default properties apply only to text without its own font, so explicitly formatted runs
        // in the HTML keep their font. SizeInPoints turns the 15 px data font into 11.25 pt at 96
        // DPI.
        doc.Document.DefaultCharacterProperties.FontName = _dataFont.FontFamily.Name;
        doc.Document.DefaultCharacterProperties.FontSize = _dataFont.SizeInPoints;
        // Only one "\r\n" is removed, even if more line breaks follow the text.
        if (doc.Text.EndsWith("\r\n")) doc.Document.Delete(doc.Document.CreateRange(doc.Document.Paragraphs[doc.Document.Paragraphs.Count - 1].Range.Start.ToInt() - 1, 1));
        // Writing the RTF back into the control makes it render the edited document rather than
        // the one it was bound to.
        xrrt.Rtf = doc.RtfText;
      }
    }

    #region Disposing
    /// <summary>
    /// This hides the base Dispose, so the fonts are released only when the call is made through
    /// this type, not through the base class or IDisposable.
    /// </summary>
    public void Dispose() {
      _headerFont?.Dispose();
      _dataFont?.Dispose();
      _dataBoldFont?.Dispose();
      _reportHeaderFont?.Dispose();
      _reportHeaderBoldFont?.Dispose();
      // The base parameterless Dispose in turn calls the Dispose(bool) override below.
      base.Dispose();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeInStatusReport));
      DevExpress.XtraReports.UI.XRSummary summary4 = new DevExpress.XtraReports.UI.XRSummary();
      DevExpress.XtraReports.UI.XRSummary summary5 = new DevExpress.XtraReports.UI.XRSummary();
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
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.richTextHolder)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reportHeaderTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailDataTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailHeaderTable)).BeginInit();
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
            this.SubBand1});
      this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      this.Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail_BeforePrint);
      this.Detail.AfterPrint += new System.EventHandler(this.Detail_AfterPrint);
      // 
      // detailPanel
      // 
      this.detailPanel.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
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
      this.dataTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
      this.dataTable.BackColor = System.Drawing.Color.Transparent;
      this.dataTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      this.dataTable.Name = "dataTable";
      this.dataTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
      this.dataTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.dataRow});
      this.dataTable.SizeF = new System.Drawing.SizeF(949.9999F, 42F);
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
      this.stringCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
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
      this.intCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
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
      // 
      // dateCell
      // 
      this.dateCell.BackColor = System.Drawing.Color.White;
      this.dateCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
      this.dateCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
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
      // 
      // richTextCell
      // 
      this.richTextCell.BackColor = System.Drawing.Color.White;
      this.richTextCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
      this.richTextCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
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
      this.richTextCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.richTextCell.Weight = 2.349759971864504D;
      // 
      // richTextHolder
      // 
      this.richTextHolder.Borders = DevExpress.XtraPrinting.BorderSide.None;
      this.richTextHolder.CanShrink = true;
      this.richTextHolder.Font = new System.Drawing.Font("Times New Roman", 9.75F);
      this.richTextHolder.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      this.richTextHolder.Name = "richTextHolder";
      this.richTextHolder.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 1, 1, 1, 100F);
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
      this.doubleCell.Borders = DevExpress.XtraPrinting.BorderSide.None;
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
      this.xrPanel1.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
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
      this.BottomMargin.HeightF = 49.91665F;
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
      this.headerTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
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
      this.headerCell.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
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
      this.reportHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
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
      this.tcTotalRecord.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
      this.tcTotalRecord.StylePriority.UseBorders = false;
      this.tcTotalRecord.StylePriority.UseFont = false;
      this.tcTotalRecord.StylePriority.UseForeColor = false;
      this.tcTotalRecord.StylePriority.UsePadding = false;
      this.tcTotalRecord.StylePriority.UseTextAlignment = false;
      summary4.FormatString = "{0} Records";
      summary4.Func = DevExpress.XtraReports.UI.SummaryFunc.Count;
      summary4.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
      this.tcTotalRecord.Summary = summary4;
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
      this.xrPanel3.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
      this.xrPanel3.BackColor = System.Drawing.Color.DarkGray;
      this.xrPanel3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailDataTable});
      this.xrPanel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif([DataSource.CurrentRowIndex] % 2 = 0, \'LightGray\', [DataSource.CurrentRowIndex] " +
                    "% 2 = 1, \'DarkGray\', ?)")});
      this.xrPanel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      this.xrPanel3.Name = "xrPanel3";
      this.xrPanel3.SizeF = new System.Drawing.SizeF(950F, 42F);
      this.xrPanel3.StylePriority.UseBackColor = false;
      // 
      // detailDataTable
      // 
      this.detailDataTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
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
      summary5.FormatString = "{0}";
      summary5.Func = DevExpress.XtraReports.UI.SummaryFunc.RecordNumber;
      summary5.Running = DevExpress.XtraReports.UI.SummaryRunning.Page;
      this.xrTableCell3.Summary = summary5;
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
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif([DataSource.CurrentRowIndex] % 2 = 0, \'LightGray\', [DataSource.CurrentRowIndex] " +
                    "% 2 = 1, \'DarkGray\', ?)")});
      this.xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(0.0001192093F, 0F);
      this.xrPanel2.Name = "xrPanel2";
      this.xrPanel2.SizeF = new System.Drawing.SizeF(949.9999F, 25F);
      // 
      // detailHeaderTable
      // 
      this.detailHeaderTable.AnchorHorizontal = ((DevExpress.XtraReports.UI.HorizontalAnchorStyles)(DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left | DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right));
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
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif([DataSource.CurrentRowIndex] % 2 = 0, \'LightGray\', [DataSource.CurrentRowIndex] " +
                    "% 2 = 1, \'DarkGray\', ?)")});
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
      // TimeInStatusReport
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.ReportHeader,
            this.DetailReport});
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
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraReports.UI.DetailBand Detail;
    private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
    private DevExpress.XtraReports.UI.XRTable headerTable;
    private DevExpress.XtraReports.UI.XRTableRow headerRow;
    /// <summary>
    /// Template for the main header cells and both spacers; it is removed from headerRow but still
    /// read through this field.
    /// </summary>
    private DevExpress.XtraReports.UI.XRTableCell headerCell;
    private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
    private DevExpress.XtraReports.Parameters.Parameter ProjectNames;
    private DevExpress.XtraReports.Parameters.Parameter FilterName;
    private DevExpress.XtraReports.Parameters.Parameter Releases;
    private DevExpress.XtraReports.UI.XRTable reportHeaderTable;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
    /// <summary>
    /// Counts records over the whole report and prints them as "{0} Records". It has no data
    /// binding until PrepareHeaders binds it to the first column.
    /// </summary>
    private DevExpress.XtraReports.UI.XRTableCell tcTotalRecord;
    private DevExpress.XtraReports.UI.XRTableCell tcFilter;
    private DevExpress.XtraReports.UI.XRTableCell tcFilterParam;
    private DevExpress.XtraReports.UI.XRTableCell tcRelease;
    private DevExpress.XtraReports.UI.XRTableCell tcReleaseParam;
    private DevExpress.XtraReports.UI.XRTableCell tcProject;
    private DevExpress.XtraReports.UI.XRTableCell tcProjectParam;
    private DevExpress.XtraReports.UI.XRTableCell tcLastRun;
    /// <summary>
    /// The four parameters are hidden from the parameter panel and reach the report header through
    /// the "?Name" expression bindings. The backslash-escaped letters in tcLastRun's format string
    /// print literally.
    /// </summary>
    private DevExpress.XtraReports.Parameters.Parameter LastRun;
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
    /// Template for child column headers. It has no borders, so child headers show only the rule
    /// drawn under them.
    /// </summary>
    private DevExpress.XtraReports.UI.XRTableCell detailHeaderCell;
    private DevExpress.XtraReports.UI.XRTable dataTable;
    private DevExpress.XtraReports.UI.XRTableRow dataRow;
    /// <summary>
    /// The five data templates are removed from dataRow by PrepareHeaders but stay referenced here
    /// as style sources for new cells.
    /// </summary>
    private DevExpress.XtraReports.UI.XRTableCell stringCell;
    private DevExpress.XtraReports.UI.XRTableCell intCell;
    private DevExpress.XtraReports.UI.XRTableCell dateCell;
    private DevExpress.XtraReports.UI.XRTableCell richTextCell;
    /// <summary>
    /// Supplies the borders, padding and BeforePrint handler copied onto every inner rich text box
    /// made for Html columns.
    /// </summary>
    private DevExpress.XtraReports.UI.XRRichText richTextHolder;
    private DevExpress.XtraReports.UI.XRTableCell doubleCell;
    /// <summary>
    /// Its even and odd style names alternate LightGrayStyle and DarkGrayStyle behind main rows.
    /// </summary>
    private DevExpress.XtraReports.UI.XRPanel detailPanel;
    private DevExpress.XtraReports.UI.XRPanel xrPanel2;
    /// <summary>
    /// The detail header, detail data and footer panels pick their background by expression: an
    /// even CurrentRowIndex gives LightGray and an odd one gives DarkGray.
    /// </summary>
    private DevExpress.XtraReports.UI.XRPanel xrPanel3;
    private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
    private DevExpress.XtraReports.UI.XRPanel xrPanel4;
    private DevExpress.XtraReports.UI.XRControlStyle DarkGrayStyle;
    private DevExpress.XtraReports.UI.XRControlStyle LightGrayStyle;
    /// <summary>
    /// A 10-high sub band printed after each main row, using the same alternating gray styles as
    /// the row above it.
    /// </summary>
    private SubBand SubBand1;
    private XRPanel xrPanel1;
    #endregion
  }
}
