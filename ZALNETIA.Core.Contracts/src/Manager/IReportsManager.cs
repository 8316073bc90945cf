using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for report records, keyed by int.
    /// </summary>
    public interface IReportsManager : IManagerContract<Report, int>
    {
    }
}
