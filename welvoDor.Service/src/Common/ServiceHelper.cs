/*
 * Runs two generic read operations for a service: loading a page of entities from a criteria
 * request and loading one entity by ID, each mapped to its SOAP object type. Criteria loading
 * takes its filter, paging and sorting from the load-by-criteria helper, which validates the
 * request and throws before the manager is called.
 */
using System.Collections.Generic;
using welvoDor.Service.Contracts;
using ZALNETIA.Common.Contracts;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using System.Linq;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Core.Contracts.Manager;

namespace welvoDor.Service.Common
{
    public class ServiceHelper : IServiceHelper
    {
        private readonly IDtoMapper _mapper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly ILoadByCriteriaOperationHelper _loadByCriteriaOperationHelper;

        public ServiceHelper(IDtoMapper mapper, ISortingParamsFactory sortingParamsFactory, 
            ILoadByCriteriaOperationHelper loadByCriteriaOperationHelper)
        {
            _mapper = mapper;
            _sortingParamsFactory = sortingParamsFactory;
            _loadByCriteriaOperationHelper = loadByCriteriaOperationHelper;
        }

        public List<TSoapObject> LoadByCriteriaOperation<TSoapObject, TEntity>(ILoadByCriteriaRequest req, IManagerContract<TEntity, int> manager)
            where TSoapObject : class, ISoapObject, new()
            where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
        {
            var loadByCriteriaParams = _loadByCriteriaOperationHelper.GetParams<TEntity, TSoapObject>(req.Condition, req.Sorting, 
                req.PageNumber, req.PageSize);
            // The query is materialized with ToList before mapping, so it runs once and the mapper
            // works on entities already loaded.
            var entities = manager.GetCollection(loadByCriteriaParams.WhereExpression, loadByCriteriaParams.PagingParams, 
                loadByCriteriaParams.SortingParams).ToList();
            return _mapper.MapToSoapObject<TEntity, TSoapObject>(entities).ToList();
        }

        public TSoapObject LoadOperation<TSoapObject, TEntity>(ILoadRequest req, IManagerContract<TEntity, int> manager)
            where TSoapObject : class, ISoapObject, new() where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
        {
            // Whatever Get returns for the ID goes straight to the mapper, with no check here.
            var entity = manager.Get(req.Id);
            return _mapper.MapToSoapObject<TEntity, TSoapObject>(entity);
        }
    }
}
