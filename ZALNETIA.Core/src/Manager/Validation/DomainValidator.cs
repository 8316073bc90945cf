/*
 * Runs a fixed, ordered set of validation rules against an entity being added, updated or deleted,
 * where a null new entity stands for a deletion and a null old entity for an addition. The
 * single-entity Validate overloads let a rule's exception reach the caller. BulkValidate instead
 * catches the exception for each entity and records Success, or Failed with the message, in the
 * request's bulk context, keyed by entity Id, so one bad entity does not stop the rest.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.BulkOperations;
using ZALNETIA.Core.Contracts.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation
{
    /// <summary>
    /// Defines the <see cref="DomainValidator{T,TId}" />
    /// </summary>
    public class DomainValidator<T, TId> : IDomainValidator<T> where T : class, IEntity, IIdentifiableEntity<TId>
    where TId : System.IEquatable<TId> {
        /// <summary>
        /// Rules run in the order given to the constructor, and the first rule that throws stops
        /// the remaining rules for that entity.
        /// </summary>
        private readonly IEnumerable<IValidationRule<T>> _rules;
        private readonly ILorbevelRequestContext _context;

        public DomainValidator(ILorbevelRequestContext context, params IValidationRule<T>[] rules)
        {
            _context = context;
            _rules = rules;
        }

        /// <summary>
        /// Passes the whole batch to each rule so that rules which compare against sibling entities
        /// can see them.
        /// </summary>
        public void Validate(T newEntity, T oldEntity, List<T> newEntities)
        {
            foreach (var rule in _rules)
            {
                rule.Check(newEntity, oldEntity, newEntities);
            }
        }

        /// <summary>
        /// Validates the specified new entity.
        /// </summary>
        /// <param name="newEntity">The new entity.</param>
        /// <param name="oldEntity">The old entity.</param>
        public void Validate(T newEntity, T oldEntity)
        {
            foreach (var rule in _rules)
            {
                rule.Check(newEntity, oldEntity);
            }
        }
        
        /// <inheritdoc />
        public void BulkValidate(List<T> newEntities, List<T> oldEntities)
        {
            if (oldEntities == null && newEntities == null)
            {
                return;
            }

            // Only new entities are present here, so each one is checked as an addition with no
            // old counterpart.
            if (oldEntities == null)
            {
                foreach (var entity in newEntities)
                {
                    try
                    {
                        Validate(entity, default(T), newEntities);
                        _context.BulkContext.SetResult(entity.Id, BulkStatus.Success, null);
                    }
                    catch (System.Exception ex)
                    {
                        _context.BulkContext.SetResult(entity.Id, BulkStatus.Failed, ex.Message);
                    }
                }
            }
            else if (newEntities == null)
            {
                // These are deletions, and newEntities is null in this branch, so every rule
                // receives a null batch list.
                foreach (var entity in oldEntities)
                {
                    try
                    {
                        Validate(default(T), entity, newEntities);
                        _context.BulkContext.SetResult(entity.Id, BulkStatus.Success, null);
                    }
                    catch (System.Exception ex)
                    {
                        _context.BulkContext.SetResult(entity.Id, BulkStatus.Failed, ex.Message);
                    }
                }
            }
            else
            {
                foreach (var entity in newEntities)
                {
                    try
                    {
                        // Pairs entities by Id through IEquatable. A new entity with no matching
                        // old one runs no rules and is recorded as Success, and old entities with
                        // no new counterpart are not visited.
                        var oldEntity = oldEntities.FirstOrDefault(oldEl => oldEl.Id.Equals(entity.Id));
                        if (oldEntity != null)
                        {
                            Validate(entity, oldEntity, newEntities);
                        }
                        _context.BulkContext.SetResult(entity.Id, BulkStatus.Success, null);
                    }
                    catch (System.Exception ex)
                    {
                        _context.BulkContext.SetResult(entity.Id, BulkStatus.Failed, ex.Message);
                    }
                }
            }
        }
    }
}
