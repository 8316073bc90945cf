using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Manager.Validation
{
    public static class ValidationHelper
    {
        /// <summary>
        /// With no new entity there is nothing to validate, and with no old entity the change is a
        /// creation, which always needs validation.
        /// </summary>
        public static bool CheckIfValidationNeeded<TEntity>(this TEntity newEntity, TEntity oldEntity, System.Func<TEntity, dynamic> propFunc)
        {
            if (newEntity == null)
            {
                return false;
            }

            if (oldEntity == null)
            {
                return true;
            }

            var newObjValue = propFunc(newEntity);
            var oldObjValue = propFunc(oldEntity);

            // The values are compared as dynamic, so the runtime type's != applies, and equal ints
            // or equal strings count as unchanged.
            return newObjValue != oldObjValue;
        }
    }
}
