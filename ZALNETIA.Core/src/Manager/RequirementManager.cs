/*
 * Decorates an inner Requirement manager with a null Filter and adds operations over deleted
 * requirements. Each deleted-record method passes its arguments straight to a separate
 * deleted-requirements repository and never goes through the inner manager.
 */
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager
{
    public class RequirementManager : ManagerDecoratorBase<Requirement, int>, IRequirementManager
    {
        private readonly IDeletedRequirementsRepository _deletedRequirementsRepository;

        public RequirementManager(IDeletedRequirementsRepository deletedRequirementsRepository, IManagerContract<Requirement, int> baseManager)
            : base(baseManager)
        {
            _deletedRequirementsRepository = deletedRequirementsRepository;
        }


        protected override System.Linq.Expressions.Expression<Func<Requirement, bool>> Filter
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The optional where expression, null included, is passed unchanged to the repository's
        /// Count.
        /// </summary>
        public int CountDeleted(Expression<Func<Requirement, bool>> whereExpression = null)
        {
            return _deletedRequirementsRepository.Count(whereExpression);
        }

        /// <summary>
        /// Reports a requirement as deleted when the repository returns a record for the id, and as
        /// not deleted when it returns null.
        /// </summary>
        public bool IsDeleted(int entityId)
        {
            return _deletedRequirementsRepository.Get(entityId) != null;
        }

        public Requirement GetDeletedById(int entityId)
        {
            return _deletedRequirementsRepository.Get(entityId);
        }

        /// <summary>
        /// This overload forwards to the four-argument version with null paging, sorting and field
        /// selection.
        /// </summary>
        public IEnumerable<Requirement> GetDeletedCollection(Expression<Func<Requirement, bool>> whereExpression)
        {
            return GetDeletedCollection(whereExpression, null, null, null);
        }

        public IEnumerable<Requirement> GetDeletedCollection(Expression<Func<Requirement, bool>> whereExpression = null, IPagingParams paging = null,
            IEnumerable<ISortingParams<Requirement>> sorting = null, IEnumerable<IFieldParam<Requirement>> selectFields = null)
        {
            return _deletedRequirementsRepository.GetCollection(whereExpression, paging, sorting, selectFields);
        }

        /// <summary>
        /// Removes the record from the deleted-requirements repository, not through the inner
        /// manager.
        /// </summary>
        public void RemoveDeleted(int entityId)
        {
            _deletedRequirementsRepository.Remove(entityId);
        }
    }

}
