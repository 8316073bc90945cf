using DevExpress.XtraReports.UI;

namespace ReportEngine.Reports.Contracts
{
    /// <summary>
    /// Creates the report whose class a saved report view names (full class name, case ignored); null when
    /// no report of that name exists.
    /// </summary>
    public interface IReportSelector
    {
        XtraReport GetReport(string reportClassName);
    }
}
