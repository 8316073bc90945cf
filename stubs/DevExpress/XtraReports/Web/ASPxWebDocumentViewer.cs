// Stands in for DevExpress.XtraReports.Web.ASPxWebDocumentViewer: the page control that shows an opened report. It
// writes the report laid out as HTML (XtraReport.ExportToHtmlFragment) in place of the interactive viewer.
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Web
{
    public class ASPxWebDocumentViewer : WebControl
    {
        public ASPxWebDocumentViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>
        /// The report shown, once opened.
        /// </summary>
        public XtraReport Report { get; private set; }

        /// <summary>
        /// Registers the viewer's services once per application; the stand-in needs none.
        /// </summary>
        public static void StaticInitialize()
        {
        }

        public void OpenReport(XtraReport report)
        {
            Report = report;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Report != null)
                writer.Write(Report.ExportToHtmlFragment());
        }
    }
}
