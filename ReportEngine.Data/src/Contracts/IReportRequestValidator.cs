using ZALNETIA.Common.Domain;

namespace ReportEngine.Data.Contracts
{
    /// <summary>
    /// Checks that a saved report view may be run (its login is still signed in).
    /// </summary>
    public interface IReportRequestValidator
    {
        bool Validate(CrView reportRequest);
    }
}
