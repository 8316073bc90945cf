using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation
{
    /// <summary>
    /// Lets a rule implement only the two-entity Check, because the batch-aware overload forwards
    /// to it and ignores the batch list.
    /// </summary>
    public abstract class ValidationsBase<T> : IValidationRule<T> where T : IEntity
    {
        public abstract void Check(T newEntity, T oldEntity);

        public void Check(T newEntity, T oldEntity, List<T> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
