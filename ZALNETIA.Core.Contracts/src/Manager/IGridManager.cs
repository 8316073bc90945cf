using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for metadata records, keyed by int.
    /// </summary>
    public interface IGridManager : IManagerContract<Metadata, int>
    {
    }
}
