// Stands in for CrystalDecisions.Web.CrystalReportViewer. Without the report engine it cannot draw the report:
// it shows the report's file name and the parameter values set on it.
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : WebControl
    {
        public CrystalReportViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>
        /// The report to show: a <see cref="ReportDocument"/>.
        /// </summary>
        public object ReportSource { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var report = ReportSource as ReportDocument;
            if (report == null || report.FileName == null)
                return;
            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.WriteEncodedText(System.IO.Path.GetFileNameWithoutExtension(report.FileName));
            writer.RenderEndTag();
            if (report.ParameterValues.Count == 0)
                return;
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            foreach (var parameter in report.ParameterValues)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(parameter.Key);
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(System.Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture));
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
