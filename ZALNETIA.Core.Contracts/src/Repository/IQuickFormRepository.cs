using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for quick form records, keyed by int.
    /// </summary>
    public interface IQuickFormRepository : IDataRepository<QuickForm, int>
    {
    }
}
