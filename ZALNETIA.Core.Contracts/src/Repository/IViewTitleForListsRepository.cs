using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for title for list records, keyed by int.
    /// </summary>
    public interface IViewTitleForListsRepository : IDataRepository<ViewTitleForList, int>
    {
    }
}
