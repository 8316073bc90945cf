using System;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// The email address is the login, so no two users may share it. Checked when a user is added
    /// or the address changes; the comparison is the repository's lookup by email.
    /// </summary>
    public class CheckDuplicateEmailForPerson<TPerson> : ValidationsBase<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IPersonRepository _personRepository;

        public CheckDuplicateEmailForPerson(IPersonRepository personRepository)
        {
            _personRepository = personRepository;
        }

        public override void Check(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null || string.IsNullOrWhiteSpace(newEntity.Email))
            {
                return;
            }

            if (oldEntity != null && string.Equals(newEntity.Email, oldEntity.Email, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var existing = _personRepository.GetByEmail(newEntity.Email.Trim());
            if (existing != null && existing.Id != newEntity.Id)
            {
                throw new Exception(string.Format("A user with the email address '{0}' already exists, please try again.", newEntity.Email));
            }
        }
    }
}
