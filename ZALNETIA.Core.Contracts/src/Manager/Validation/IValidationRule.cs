/*
 * A single check on new and old T, with an overload that also receives the list of new entities.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Manager.Validation
{
    public interface IValidationRule<T> where T : IEntity
    {
        void Check(T newEntity, T oldEntity);
        void Check(T newEntity, T oldEntity, List<T> newEntities);
    }
}
