/*
 * A generic before-delete rule that removes embedded sub-entities attached to a deleted entity.
 * Sub-entities are matched by their EntityCode text and their FKId. The single-entity path acts
 * only when the request context's entity code and FKId match the deleted entity. Only for a system
 * user does it build a filter by entity code and FKId, narrowed by ProjectId for project-specific
 * sub-entities. It then removes each match one at a time. The bulk path filters by entity code and
 * the ids of all deleted entities. It turns that filter into SQL and removes the matches with one
 * bulk call.
 */
using System;
using System.Linq;
using System.Reflection;

using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre
{
    /// <summary>
    /// Delete the Sub-Entities when Entity is deleted.
    /// </summary>
    public class DeleteSubEntities<TEntity, TSubEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity>
        where TEntity : class, IIdentifiableEntity<int>, new()
        where TSubEntity : class, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IEmbeddedDomainEntity, new()
    {
        private readonly IManagerContract<TSubEntity, int> _subEntitiesManager;
        private readonly ILorbevelRequestContext _context;

        public DeleteSubEntities(
            IManagerContract<TSubEntity, int> subEntitiesManager,
            ILorbevelRequestContext context)
        {
            _subEntitiesManager = subEntitiesManager;
            _context = context;
        }

        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            #region Precondition Checks

            if (newEntity != null)
            {
                return newEntity; // Not for the Update process
            }

            // If the old entity is not an IEntity, no removal happens and null is returned.
            var newDomainEntity = oldEntity as IEntity;
            if (newDomainEntity != null)
            {
                var entityCode = newDomainEntity.GetEntityCode();
                // Copied to a local so the filter captures an int value, not the entity.
                int fkId = oldEntity.Id;

                // The rule only acts when the request targets this exact entity. A delete of some
                // other entity is ignored here.
                if ((_context.EntityCode != entityCode) ||
                    (_context.FKId != oldEntity.Id))
                {
                    return null;
                }

                Expression<Func<TSubEntity, bool>> expression = null;

                if (_context.IsSystemUser)
                {
                    var filterEntityCode = entityCode.ToString();

                    if (entityCode == EntityCode.LookupTable)
                    {
                        if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                            throw new ArgumentException("ListTypeCode is missing in the request context.", "ListTypeCode");

                        // Lookup-table sub-entities are keyed by the entity code text, a hyphen
                        // and the list type code. This keeps sub-entities of different lists
                        // apart.
                        filterEntityCode = $"{entityCode}-{_context.ListTypeCode}";
                    }

                    // Filter by EntityCode
                    expression = x =>
                        (x.EntityCode == filterEntityCode) &&
                        (x.FKId == fkId);

                    if (typeof(TSubEntity).GetInterfaces().Contains(typeof(ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity)))
                    {
                        if (_context.ProjId != default(int))
                        {
                            // Filter by ProjectId
                            int projId = _context.ProjId;
                            // TSubEntity is not constrained to the project-specific interface, so
                            // x.ProjectId cannot be written in a typed lambda. The property access
                            // is built as an expression tree instead. With ProjId 5 it becomes
                            // x.ProjectId == 5, and this is combined with the code and FKId
                            // filter.
                            ParameterExpression parameter = Expression.Parameter(typeof(TSubEntity), "x");
                            Expression<Func<TSubEntity, bool>> projectSpecificFilter = Expression.Lambda<Func<TSubEntity, bool>>(
                                Expression.Equal(Expression.Property(parameter, "ProjectId"), Expression.Constant(projId)),
                                parameter);
                            expression = expression.And(projectSpecificFilter);
                        }
                        else
                            return null; // Just double-checking it, ProjId is needed to clear the project specific entities.
                    }
                }

                // Each matching sub-entity is removed separately by its Id.
                foreach (TSubEntity entity in _subEntitiesManager.GetCollection(expression))
                {
                    _subEntitiesManager.Remove(entity.Id);
                }
            }

            return null; // Nothing to return for Delete process.

            #endregion Precondition Checks
        }

        /// <summary>
        /// The bulk delete path. It checks only the entity code, with no FKId check, system-user
        /// check or project filter.
        /// </summary>
        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities != null)
            {
                return newEntities;
            }

            if (oldEntities == null)
            {
                return null;
            }

            // The first old entity's code is used for the whole list.
            var oldEntity = oldEntities[0];
            var domainEntity = oldEntity as IEntity;
            if (domainEntity != null)
            {
                EntityCode entityCode = domainEntity.GetEntityCode();
                if (_context.EntityCode != entityCode)
                {
                    return null;
                }

                // For deleted ids 4 and 9, the filter matches sub-entities whose FKId is 4 or 9
                // and whose EntityCode equals the filter text.
                var fkIds = oldEntities.Select(x => x.Id);
                string filterEntityCode = entityCode.ToString();

                if (entityCode == EntityCode.LookupTable)
                {
                    if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                        throw new ArgumentException("ListTypeCode is missing in the request context.", "ListTypeCode");

                    filterEntityCode = $"{entityCode}-{_context.ListTypeCode}";
                }

                // Filter by EntityCode
                Expression<Func<TSubEntity, bool>> expression = x =>
                    (x.EntityCode == filterEntityCode) &&
                    fkIds.Contains(x.FKId);

                // The expression is turned into a SQL WHERE clause by the sub-entity manager. The
                // matching rows are then read with that clause and removed in a single bulk call.
                string sqlWhere = _subEntitiesManager.GetSqlWhere(expression);

                var subEntitiesToDelete = _subEntitiesManager.GetCollectionWithCustomWhere(sqlWhere);

                _subEntitiesManager.BulkRemove(subEntitiesToDelete, false);
            }

            return null; // Nothing to return for Delete process.
        }
    }
}
