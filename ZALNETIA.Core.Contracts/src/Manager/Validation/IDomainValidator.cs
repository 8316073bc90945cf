/*
 * Validates entities of T singly or as lists, always with old state alongside new.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Manager.Validation
{
    public interface IDomainValidator<T> where T : IEntity
    {
        void Validate(T newEntity, T oldEntity);
        /// <summary>
        /// Since newEntities defaults to null, a two-argument call matches both overloads and C#
        /// picks the two-parameter one.
        /// </summary>
        void Validate(T newEntity, T oldEntity, List<T> newEntities = null);
        void BulkValidate(List<T> newEntities, List<T> oldEntities);
    }
}
