/*
 * Checks a person's time zone code against the validation manager's time zone list, skipping null,
 * blank or unchanged codes and throwing a plain Exception that names the rejected code.
 */
using System;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// A time zone code, when set on a new user or changed, must be one of the time zone lookup
    /// values.
    /// </summary>
    public class CheckTimeZoneCodeForPerson<TPerson> : ValidationsBase<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IValidationManager _validationManager;

        public CheckTimeZoneCodeForPerson(IValidationManager validationManager)
        {
            _validationManager = validationManager;
        }

        public override void Check(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null || string.IsNullOrWhiteSpace(newEntity.TimeZoneCode))
            {
                return;
            }

            // Skipping unchanged codes means a stored code missing from the list still passes when
            // other fields are edited.
            if (oldEntity != null && newEntity.TimeZoneCode == oldEntity.TimeZoneCode)
            {
                return;
            }

            // The match uses ordinal ==, so case and surrounding spaces must agree exactly.
            if (!_validationManager.GetTimeZoneValidations().Any(v => v.Code == newEntity.TimeZoneCode))
            {
                throw new Exception(string.Format("Invalid Time Zone Code ('{0}'), please try again.", newEntity.TimeZoneCode));
            }
        }
    }
}
