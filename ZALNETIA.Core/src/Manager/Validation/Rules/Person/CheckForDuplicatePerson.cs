using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// A department may not hold two users with the same first and last name (compared without
    /// regard to case), since users are picked by name in the user lists. Checked when a user is
    /// added or renamed.
    /// </summary>
    public class CheckForDuplicatePerson<TPerson> : ValidationsBase<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IPersonRepository _personRepository;
        private readonly ILorbevelRequestContext _context;

        public CheckForDuplicatePerson(IPersonRepository personRepository, ILorbevelRequestContext context)
        {
            _personRepository = personRepository;
            _context = context;
        }

        public override void Check(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null
                && string.Equals(newEntity.FirstName, oldEntity.FirstName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(newEntity.LastName, oldEntity.LastName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var deptId = _context.DeptId;
            var duplicate = _personRepository.GetByDeptId(deptId).Any(p =>
                p.Id != newEntity.Id
                && string.Equals((p.FirstName ?? string.Empty).Trim(), (newEntity.FirstName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase)
                && string.Equals((p.LastName ?? string.Empty).Trim(), (newEntity.LastName ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            if (duplicate)
            {
                throw new Exception(string.Format("A user named '{0} {1}' already exists in this department, please try again.", newEntity.FirstName, newEntity.LastName));
            }
        }
    }
}
