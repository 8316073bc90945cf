using ZALNETIA.Common.Contracts;
using welvoDor.Service.Entity.Common.ConditionObjects;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Turns the condition, sorting and paging values of a list request into query parameters;
    /// implemented by LoadByCriteriaOperationHelper.
    /// </summary>
    public interface ILoadByCriteriaOperationHelper
    {
        LoadByCriteriaOperationParams<TEntity> GetParams<TEntity, TSoapObject>(string condition, string sorting, int pageNumber, int pageSize)
            where TEntity : class, IEntity, new()
            where TSoapObject : class, ISoapObject, new();
    }
}
