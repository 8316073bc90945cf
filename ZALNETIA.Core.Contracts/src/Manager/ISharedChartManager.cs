/*
 * Adds to the generic SharedChart manager one call that returns a SharedChart for a page item id.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ISharedChartManager : IManagerContract<SharedChart, int>
    {
         SharedChart ShareChart(int pageItemId);
    }
}
