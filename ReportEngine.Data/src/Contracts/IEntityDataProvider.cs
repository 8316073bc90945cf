using System.Collections.Generic;
using ReportEngine.Entity;
using ZALNETIA.Common.Constants;

namespace ReportEngine.Data.Contracts
{
    /// <summary>
    /// Report data source for one entity type (found by form name through IEntityDataProviderSelector):
    /// its items, child rows and report columns.
    /// </summary>
    public interface IEntityDataProvider
    {
        EntityCode EntityCode { get; }

        IEnumerable<object> GetData(List<int> projectIds, int deptId, int filterId, int releaseId, int userId, List<SortingListItem> sorting);

        IEnumerable<object> GetSubData(int[] itemsIds, List<ReportColumnInfo> reportColumns);

        IEnumerable<object> GetSubData(IEnumerable<object> childEntities, int itemId);

        IEnumerable<ReportColumnInfo> GetColumns(List<int> projectIds, int deptId);

        IEnumerable<ReportColumnInfo> GetColumns(List<int> projectIds, List<string> fieldsList, int deptId, bool withStatusFields);

        bool GetUseRtePref(int deptId);
    }

    /// <summary>
    /// Report data source typed by the entity it reads and that entity's id.
    /// </summary>
    public interface IEntityDataProvider<TEntity, TId> : IEntityDataProvider
    {
    }
}
