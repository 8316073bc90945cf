/*
 * Wraps a Defect manager through the decorator base and adds access to deleted defects. Those are
 * counted, read and purged through a separate deleted-defects repository, not through the wrapped
 * manager. The other repository, the request context and the scope provider are only stored at
 * construction. Filter returns null.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class DefectManager : ManagerDecoratorBase<Defect, int>, IDefectManager
    {
        private readonly IDeletedDefectsRepository _deletedDefectsRepository;
        private readonly IDefectRepository _dataRepository;

        private readonly ILorbevelRequestContext _requestContext; 
        private readonly IScopeSupportProvider _scopeSupportProvider;

        public DefectManager(IDeletedDefectsRepository deletedDefectsRepository,
            IManagerContract<Defect, int> baseManager, IDefectRepository dataRepository, ILorbevelRequestContext requestContext, IScopeSupportProvider scopeSupportProvider) :
            base(baseManager)
        {
            _deletedDefectsRepository = deletedDefectsRepository;
            _dataRepository = dataRepository;
            _requestContext = requestContext;
            _scopeSupportProvider = scopeSupportProvider;
        }

        protected override Expression<Func<Defect, bool>> Filter => null;

        #region IDeletedItemsContract implementation

        /// <summary>
        /// Counts only within the deleted-defects store, so live defects never add to this total.
        /// </summary>
        public int CountDeleted(Expression<Func<Defect, bool>> whereExpression = null)
        {
            return _deletedDefectsRepository.Count(whereExpression);
        }

        /// <summary>
        /// Deleted status rests only on whether the deleted-defects repository returns a record for
        /// the id, not on anything in the live defects.
        /// </summary>
        public bool IsDeleted(int entityId)
        {
            return _deletedDefectsRepository.Get(entityId) != null;
        }

        /// <summary>
        /// Returns whatever that repository gives, so for an id with no deleted record this is the
        /// same null that IsDeleted reads as false.
        /// </summary>
        public Defect GetDeletedById(int entityId)
        {
            return _deletedDefectsRepository.Get(entityId);
        }

        public IEnumerable<Defect> GetDeletedCollection(Expression<Func<Defect, bool>> whereExpression)
        {
            // Forwards with no paging and no sorting, and selectFields falls to its default of
            // null.
            return GetDeletedCollection(whereExpression, null, null);
        }

        public IEnumerable<Defect> GetDeletedCollection(Expression<Func<Defect, bool>> whereExpression = null,
            IPagingParams paging = null, IEnumerable<ISortingParams<Defect>> sorting = null, IEnumerable<IFieldParam<Defect>> selectFields = null)
        {
            return _deletedDefectsRepository.GetCollection(whereExpression, paging, sorting, selectFields);
        }

        public void RemoveDeleted(int entityId)
        {
            // Purges the record from the deleted-defects store itself, after which IsDeleted
            // follows that repository's Get for the id.
            _deletedDefectsRepository.Remove(entityId);
        }

        #endregion
    }
}
