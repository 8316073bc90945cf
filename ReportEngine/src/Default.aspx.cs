/*
 * Serves a report for one request. Page_Load first turns a token from the query string into a
 * report request, then picks a report object by the request's type and loads its data, all through
 * services from Global.GetInstance. Each failure writes a plain message and hides the viewer. On
 * success it fills the report's parameters, sets its data source and opens it in
 * ASPxWebDocumentViewer1.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using ReportEngine.Reports.Contracts;
using ReportEngine.Data.Contracts;
using ZALNETIA.Common.Contracts;


namespace ReportEngine
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both cultures are fixed to en-US on this thread, so formatting and text do not
            // follow the server or browser settings.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            var reportRequestHelper = Global.GetInstance<IReportRequestHelper>();
            var lorbevelRequestContext = Global.GetInstance<ILorbevelRequestContext>();

            //Anonymous User until the report request has been processed
            lorbevelRequestContext.UserId = 0;

            string externalToken = Request["externalToken"];
            // A non-blank externalToken wins. The plain "token" value is used only when
            // externalToken is missing, empty or whitespace.
            var request = !string.IsNullOrWhiteSpace(externalToken) ?  reportRequestHelper.PrepareReportRequestFromExternalToken(externalToken) : reportRequestHelper.PrepareReportRequestFromToken(Request["token"]);

            if (request == null)
            {
                Response.Write("No valid report request.");
                ASPxWebDocumentViewer1.Visible = false;
                return;
            }

            // The department is taken only after the request has been found valid. UserId stays 0
            // from the step above.
            lorbevelRequestContext.DeptId = request.DeptId;

            ASPxWebDocumentViewer1.Visible = true;

            var reportType = request.ReportType;
            var report = Global.GetInstance<IReportSelector>().GetReport(reportType);

            if (report == null)
            {
                return;
            }

            var data = Global.GetInstance<IReportDataProvider>().GetReportData(request);

            if (data == null)
            {
                Response.Write("No report data.");
                ASPxWebDocumentViewer1.Visible = false;
                return;
            }

            if (data.HasErrors)
            {
                // The error text is HTML-encoded before it is written straight into the response.
                Response.Write(HttpUtility.HtmlEncode(data.Error));
                ASPxWebDocumentViewer1.Visible = false;
                return;
            }

            report.Parameters["FilterName"].Value = data.FilterName;
            report.Parameters["Releases"].Value = data.Releases;
            report.Parameters["ProjectNames"].Value = data.ProjectName;
            // LastRun is server time moved by the user's offset in hours. For example, an offset
            // of -3 shows a time three hours before the server clock.
            report.Parameters["LastRun"].Value = DateTime.Now.AddHours(request.UserTimeShift);
            // FormName is added here as a hidden parameter. The four parameters above are only
            // assigned, so they must already exist on the report.
            report.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter { Name = "FormName", Value = request.FormName, Visible = false });      

            if (report is ILorbevelReport)
            {
                ((ILorbevelReport) report).DateTimeFormat = data.DateTimeFormat;

                if (report is IAdHocReport)
                    (report as IAdHocReport).PrepareHeaders(data.ColumnInfos);
            }

            // Roll paper is turned off once rows times columns exceed 2000. For example, 250 rows
            // × 10 columns = 2500 turns it off, while 200 × 10 = 2000 keeps it.
            if (data.DataList.Count * data.ColumnInfos.Count > 2000) {
                report.RollPaper = false;
            }


            report.DataSource = data.DataList;
            ASPxWebDocumentViewer1.OpenReport(report);

        }
    }
}
