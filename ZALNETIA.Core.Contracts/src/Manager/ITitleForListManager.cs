/*
 * Adds one SpAddTitleForList call to the TitleForList manager contract.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITitleForListManager : IManagerContract<TitleForList, int>
    {
        void SpAddTitleForList(TitleForList titleForList);
    }
}
