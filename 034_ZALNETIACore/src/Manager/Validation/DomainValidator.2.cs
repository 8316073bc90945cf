namespace ZALNETIA.Core.Manager.Validation
{
    using System.Collections.Generic;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Manager.Validation;

    /// <summary>
    /// Runs every rule in order; the first rule that throws stops the rest.
    /// </summary>
    public class DomainValidator<T> : IDomainValidator<T>
        where T: IEntity
    {
        private readonly IEnumerable<IValidationRule<T>> _rules;

        public DomainValidator(params IValidationRule<T>[] rules)
        {
            // The params array is kept as passed, so an empty call gives a validator that never
            // fails.
            _rules = rules;
        }

        public void Validate(T newEntity, T oldEntity)
        {
            foreach (var rule in _rules)
            {
                rule.Check(newEntity, oldEntity);
            }
        }
    }
}
