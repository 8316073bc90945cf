using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Parses sorting text into sorting parameters for the entity; implemented by SortingParamsCreator.
    /// </summary>
    public interface ISortingParamsCreator
    {
        IEnumerable<ISortingParams<TEntity>> GetSortingParams<TEntity, TSoapObject>(string sorting)
            where TEntity : class, IEntity, new()
            where TSoapObject : class, ISoapObject, new();
    }
}
