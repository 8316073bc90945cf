/*
 * Repository contract for TitleForList entities keyed by int, with one extra add operation.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITitleForListRepository : IDataRepository<TitleForList, int> 
    {
        void SpAddTitleForList(TitleForList titleForList);
    }
}
