/*
 * Runs a fixed set of validation rules, passed to the constructor, in their given order, calling
 * each rule's Check for every validated pair. BulkValidate walks the two lists position by
 * position and validates each pair together with the full list of new entities.
 */
namespace ZALNETIA.Core.Manager.Validation
{
    using System.Collections.Generic;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Manager.Validation;

    public class DomainValidator<T> : IDomainValidator<T>
        where T: IEntity
    {
        private readonly IEnumerable<IValidationRule<T>> _rules;

        public DomainValidator(params IValidationRule<T>[] rules)
        {
            _rules = rules;
        }

        public void Validate(T newEntity, T oldEntity)
        {
            foreach (var rule in _rules)
            {
                rule.Check(newEntity, oldEntity);
            }
        }

        public void Validate(T newEntity, T oldEntity, List<T> newEntities)
        {
            foreach (var rule in _rules)
            {
                rule.Check(newEntity, oldEntity, newEntities);
            }
        }

        /// <summary>
        /// T carries no id here, so the lists are paired by position; a missing list means all
        /// additions (no old entities) or all deletions (no new entities).
        /// </summary>
        public void BulkValidate(List<T> newEntities, List<T> oldEntities)
        {
            // The loop covers the longer list. With 3 new and 1 old entity it runs 3 times, with
            // pairs (n0,o0), (n1,default) and (n2,default); a null list counts as empty.
            var count = System.Math.Max(newEntities?.Count ?? 0, oldEntities?.Count ?? 0);
            for (var i = 0; i < count; i++)
            {
                var newEntity = newEntities != null && i < newEntities.Count ? newEntities[i] : default(T);
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : default(T);
                Validate(newEntity, oldEntity, newEntities);
            }
        }
    }
}
