using System;
using ZALNETIA.Core.Contracts.Business.Validators;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// Field check for users saved through the SOAP API, which sends no screen metadata: first
    /// name, last name and a valid email address are required on add and may not be blanked on
    /// update.
    /// </summary>
    public class CheckFieldsForPersonForSoap : ValidationsBase<ZALNETIA.Common.Domain.Security.Person>
    {
        private readonly IEmailValidator _emailValidator;

        public CheckFieldsForPersonForSoap(IEmailValidator emailValidator)
        {
            _emailValidator = emailValidator;
        }

        public override void Check(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(newEntity.FirstName))
            {
                throw new Exception("'First Name' is required but was missing, please try again.");
            }

            if (string.IsNullOrWhiteSpace(newEntity.LastName))
            {
                throw new Exception("'Last Name' is required but was missing, please try again.");
            }

            if (string.IsNullOrWhiteSpace(newEntity.Email))
            {
                throw new Exception("'Email' is required but was missing, please try again.");
            }

            if ((oldEntity == null || newEntity.Email != oldEntity.Email) && !_emailValidator.IsValid(newEntity.Email))
            {
                throw new Exception(string.Format("Invalid email address ('{0}'), please try again.", newEntity.Email));
            }
        }
    }
}
