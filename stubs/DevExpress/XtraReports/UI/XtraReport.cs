// Stands in for DevExpress.XtraReports.UI.XtraReportBase and XtraReport: a report's bands, data source, parameters,
// page settings and the current-row state that print events read. ExportToHtml lays the report out from its data as
// one HTML document (see ReportHtmlWriter); there are no pages, so page settings are kept but not applied.
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public abstract class XtraReportBase : Band
    {
        protected XtraReportBase()
        {
            Bands = new BandCollection(this);
            ReportPrintOptions = new ReportPrintOptions();
            CurrentRowIndex = -1;
        }

        public ReportPrintOptions ReportPrintOptions { get; private set; }

        public BandCollection Bands { get; private set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        /// <summary>
        /// The index of the row being printed in this report's list, or -1 outside printing.
        /// </summary>
        public int CurrentRowIndex { get; internal set; }

        /// <summary>
        /// The number of rows in this report's list while it prints.
        /// </summary>
        public int RowCount { get; internal set; }

        internal object CurrentRow { get; set; }

        /// <summary>
        /// The row being printed, or null outside printing.
        /// </summary>
        public object GetCurrentRow()
        {
            return CurrentRow;
        }

        /// <summary>
        /// The value of a data member path on the current row.
        /// </summary>
        public object GetCurrentColumnValue(string columnName)
        {
            return DataPath.Evaluate(CurrentRow, columnName);
        }

        public T GetCurrentColumnValue<T>(string columnName)
        {
            var value = GetCurrentColumnValue(columnName);
            return value is T typed ? typed : default(T);
        }
    }

    public class ReportPrintOptions
    {
        public bool PrintOnEmptyDataSource { get; set; } = true;

        public int DetailCountOnEmptyDataSource { get; set; } = 1;

        public int DetailCount { get; set; }
    }

    public class XtraReport : XtraReportBase
    {
        public XtraReport()
        {
            Parameters = new ParameterCollection();
            ExportOptions = new ExportOptions();
            StyleSheet = new XRControlStyleSheet();
            Margins = new Margins(100, 100, 100, 100);
            PaperKind = PaperKind.Letter;
            PageWidth = 850;
            PageHeight = 1100;
        }

        public ParameterCollection Parameters { get; private set; }

        public ExportOptions ExportOptions { get; private set; }

        public XRControlStyleSheet StyleSheet { get; private set; }

        public bool RollPaper { get; set; }

        public int PageWidth { get; set; }

        public int PageHeight { get; set; }

        public Margins Margins { get; set; }

        public PaperKind PaperKind { get; set; }

        public bool Landscape { get; set; }

        public string Version { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// The subreport control this report is the source of, if any.
        /// </summary>
        public XRSubreport OwnerSubreport { get; internal set; }

        /// <summary>
        /// Lays the report out from its data and writes it as an HTML document.
        /// </summary>
        public void ExportToHtml(Stream stream)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.Write(ExportToHtmlString());
            writer.Flush();
        }

        public void ExportToHtml(string path)
        {
            File.WriteAllText(path, ExportToHtmlString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// The report laid out as an HTML fragment (a div holding every band), for embedding in a page.
        /// </summary>
        public string ExportToHtmlFragment()
        {
            return new ReportHtmlWriter(this).WriteReport();
        }

        private string ExportToHtmlString()
        {
            var body = ExportToHtmlFragment();
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + System.Net.WebUtility.HtmlEncode(DisplayName ?? Name ?? GetType().Name) +
                   "</title></head><body>\n" + body + "\n</body></html>\n";
        }

        public void CreateDocument()
        {
        }
    }
}
