/*
 * Decorates a base manager for CustomFieldValues keyed by int and adds a second data path to a
 * separate repository of deleted values. Ordinary reads and writes go through the decorator base.
 * Every method with Deleted in its name goes straight to the deleted-values repository. That
 * repository is set once in the constructor and shared by all of those methods.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System.Diagnostics.CodeAnalysis;

namespace ZALNETIA.Core.Manager
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public class CustomFieldValuesManager : ManagerDecoratorBase<CustomFieldValues, int>, ICustomFieldValuesManager
    {
        public readonly IDeletedCustomFieldValuesRepository _deletedCustomFieldValuesRepository;

        public CustomFieldValuesManager(
            IDeletedCustomFieldValuesRepository deletedCustomFieldValuesRepository,
            IManagerContract<CustomFieldValues, int> baseManager)
           : base(baseManager)
        {
            _deletedCustomFieldValuesRepository = deletedCustomFieldValuesRepository;
        }

        protected override Expression<Func<CustomFieldValues, bool>> Filter => null;

        public int CountDeleted(Expression<Func<CustomFieldValues, bool>> whereExpression = null)
        {
            return this._deletedCustomFieldValuesRepository.Count(whereExpression);
        }

        /// <summary>
        /// Any record the deleted store returns for the id counts as deleted; a null result means
        /// the id is not there.
        /// </summary>
        public bool IsDeleted(int entityId)
        {
            return this._deletedCustomFieldValuesRepository.Get(entityId) != null;
        }

        public CustomFieldValues GetDeletedById(int entityId)
        {
            return this._deletedCustomFieldValuesRepository.Get(entityId);
        }

        public IEnumerable<CustomFieldValues> GetDeletedCollection(Expression<Func<CustomFieldValues, bool>> whereExpression)
        {
            // Forwards with no paging, sorting or field selection.
            return this.GetDeletedCollection(whereExpression, null, null, null);
        }

        /// <summary>
        /// All four arguments go to the repository as given; nulls are passed through rather than
        /// replaced by defaults.
        /// </summary>
        public IEnumerable<CustomFieldValues> GetDeletedCollection(Expression<Func<CustomFieldValues, bool>> whereExpression = null, IPagingParams paging = null, IEnumerable<ISortingParams<CustomFieldValues>> sorting = null, IEnumerable<IFieldParam<CustomFieldValues>> selectFields = null)
        {
            return this._deletedCustomFieldValuesRepository.GetCollection(whereExpression, paging, sorting, selectFields);
        }

        /// <summary>
        /// Removes the record from the deleted store itself, not from the active records.
        /// </summary>
        public void RemoveDeleted(int entityId)
        {
            this._deletedCustomFieldValuesRepository.Remove(entityId);
        }
    }
}
