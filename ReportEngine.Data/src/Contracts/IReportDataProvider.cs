using ReportEngine.Entity;

namespace ReportEngine.Data.Contracts
{
    /// <summary>
    /// Loads the rows, columns and header values of the report a request asks for.
    /// </summary>
    public interface IReportDataProvider
    {
        ReportData GetReportData(ReportRequest reportRequest);
    }
}
