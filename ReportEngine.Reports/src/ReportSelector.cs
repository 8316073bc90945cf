using System;
using System.Reflection;
using DevExpress.XtraReports.UI;
using ReportEngine.Reports.Contracts;
using Activator = System.Activator;

namespace ReportEngine.Reports
{
    public class ReportSelector : IReportSelector
    {
		public XtraReport GetReport(string reportClassName)
        {
            // Looks up the full namespace-qualified name only in this assembly, ignoring case; an
            // unknown name gives null instead of throwing.
            var myType = Assembly.GetExecutingAssembly().GetType(reportClassName, false, true);
            if (myType == null)
                return null;

            // Needs a parameterless constructor; a type that is not an XtraReport yields null.
            var report = Activator.CreateInstance(myType) as XtraReport;

            return report;
        }
    }
}
