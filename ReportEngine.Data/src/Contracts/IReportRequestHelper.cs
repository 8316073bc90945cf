using ReportEngine.Entity;

namespace ReportEngine.Data.Contracts
{
    /// <summary>
    /// Turns the token of a saved report view (or of a shared report's external token) into a
    /// report request; null when the token gives no valid request.
    /// </summary>
    public interface IReportRequestHelper
    {
        ReportRequest PrepareReportRequestFromToken(string token);

        ReportRequest PrepareReportRequestFromExternalToken(string externalToken);
    }
}
