using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for shared report records, keyed by int.
    /// </summary>
    public interface ISharedReportManager : IManagerContract<SharedReport, int>
    {
    }
}
