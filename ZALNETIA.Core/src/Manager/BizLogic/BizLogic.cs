/*
 * Runs the business rules registered for one entity type around persistence. The constructor sorts
 * a mixed set of rules into pre, post, bulk pre, bulk post and filter groups, based on the generic
 * interfaces each rule's type implements. Pre-processing chains the rules, feeding each rule's
 * result to the next one. It infers add, update or delete from which of the new and old entities
 * is present. Post-processing only passes the pair to each rule, and Filter merges every filter
 * rule's expression into one predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class BizLogic<T> : IBizLogic<T>
        where T : class, IEntity
    {
        private readonly IEnumerable<IBizPreRule<T>> _preProcessRules;
        private readonly IEnumerable<IBizPostRule<T>> _postProcessRules;
        private readonly IEnumerable<IBizPreBulkRule<T>> _preBulkProcessRules;
        private readonly IEnumerable<IBizPostBulkRule<T>> _postBulkProcessRules;
        private readonly IEnumerable<IBizFilterRule<T>> _filterRules;

        public BizLogic(params IBizRule[] rules)
        {
            // Each group is a deferred LINQ query over the rules array, so the interface scan runs
            // again every time the group is enumerated. The scan matches the open generic
            // interface whatever its type argument. A rule built for another entity type therefore
            // passes the match but fails the Cast with an InvalidCastException when the group is
            // enumerated. A rule that implements several of these interfaces lands in several
            // groups.
            _preProcessRules =
                rules.Where(
                    x => x.GetType().GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IBizPreRule<>))).Cast<IBizPreRule<T>>();
            _postProcessRules =
                rules.Where(
                    x => x.GetType().GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IBizPostRule<>))).Cast<IBizPostRule<T>>();
            _preBulkProcessRules =
                rules.Where(
                    x => x.GetType().GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IBizPreBulkRule<>))).Cast<IBizPreBulkRule<T>>();
            _postBulkProcessRules =
                rules.Where(
                    x => x.GetType().GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IBizPostBulkRule<>))).Cast<IBizPostBulkRule<T>>();
            _filterRules =
                rules.Where(
                    x => x.GetType().GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IBizFilterRule<>))).Cast<IBizFilterRule<T>>();
        }

        /// <summary>
        /// The mode comes from the arguments: new only is an add, both is an update, old only is a
        /// delete, and neither throws. Rules run in registration order, and each one sees the
        /// entity the previous rule returned, so a rule may replace it. With no pre rules, the new
        /// entity comes back unchanged, or null for a delete.
        /// </summary>
        public T PreProcess(T newEntity, T oldEntity)
        {
            if (newEntity != null && oldEntity == null)
            {
                foreach (var bizRule in _preProcessRules)
                {
                    newEntity = bizRule.Process(newEntity, null);

                    // A null result would otherwise be passed to the next rule and to the caller,
                    // so the add stops here.
                    if (newEntity == null)
                    {
                        throw new InvalidOperationException("BizRule returned NULL in ADD.");
                    }
                }

                return newEntity;
            }

            if (newEntity != null)
            {
                foreach (var bizRule in _preProcessRules)
                {
                    newEntity = bizRule.Process(newEntity, oldEntity);

                    if (newEntity == null)
                    {
                        throw new InvalidOperationException("BizRule returned NULL in UPDATE.");
                    }
                }

                return newEntity;
            }

            if (oldEntity != null)
            {
                foreach (var bizRule in _preProcessRules)
                {
                    // In a delete, every rule gets only the old entity and must return null. A
                    // non-null result throws, and the method itself returns null.
                    newEntity = bizRule.Process(null, oldEntity);

                    if (newEntity != null)
                    {
                        throw new InvalidOperationException("BizRule should return NULL in DELETE.");
                    }
                }

                return null;
            }

            throw new InvalidOperationException("Unknown operation.");
        }

        /// <summary>
        /// No mode or null checks are made here, and each post rule receives the same pair of
        /// arguments.
        /// </summary>
        public void PostProcess(T newEntity, T oldEntity)
        {
            foreach (var bizRule in _postProcessRules)
            {
                bizRule.Process(newEntity, oldEntity);
            }
        }

        /// <summary>
        /// Follows the same add, update and delete contract as PreProcess, but for whole lists. A
        /// rule may return a different list, which becomes the input of the next rule. An empty
        /// list still counts as present, so an empty new list with no old list is treated as an
        /// add.
        /// </summary>
        public List<T> PreBulkProcess(List<T> newEntities, List<T> oldEntities)
        {
            if (newEntities != null && oldEntities == null)
            {
                foreach (var bizRule in _preBulkProcessRules)
                {
                    newEntities = bizRule.Process(newEntities, null);

                    if (newEntities == null)
                    {
                        throw new InvalidOperationException("BizRule returned NULL in ADD.");
                    }
                }

                return newEntities;
            }

            if (newEntities != null)
            {
                foreach (var bizRule in _preBulkProcessRules)
                {
                    newEntities = bizRule.Process(newEntities, oldEntities);

                    if (newEntities == null)
                    {
                        throw new InvalidOperationException("BizRule returned NULL in UPDATE.");
                    }
                }

                return newEntities;
            }

            if (oldEntities != null)
            {
                foreach (var bizRule in _preBulkProcessRules)
                {
                    newEntities = bizRule.Process(null, oldEntities);

                    if (newEntities != null)
                    {
                        throw new InvalidOperationException("BizRule should return NULL in DELETE.");
                    }
                }

                return null;
            }

            throw new InvalidOperationException("Unknown operation.");
        }

        public void PostBulkProcess(List<T> newEntities, List<T> oldEntities)
        {
            foreach (var bizRule in _postBulkProcessRules)
            {
                bizRule.Process(newEntities, oldEntities);
            }
        }

        /// <summary>
        /// Aggregation starts from null and joins each filter rule's expression with And, in
        /// registration order. With no filter rules the result is null.
        /// </summary>
        public Expression<Func<T, bool>> Filter()
        {
            return _filterRules.Aggregate((Expression<Func<T, bool>>)null, (current, bizFilterRule) => current.And(bizFilterRule.Filter()));
        }
    }
}
