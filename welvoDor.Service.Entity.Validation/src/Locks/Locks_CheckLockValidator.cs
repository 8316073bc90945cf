/*
 * Checks a lock query: the key info and its entity id list must both be present, and the list's
 * TestRun value must not be empty.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Locks;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Locks
{
    public class Locks_CheckLockValidator : AuthenticationDataRequestValidator<Locks_CheckLock>
        {
            public Locks_CheckLockValidator()
            {
                RuleFor(r => r.RecordLockItemKeyInfo).NotNull();
                RuleFor(r => r.RecordLockItemKeyInfo.EntityIdList).NotNull();
                RuleFor(r => r.RecordLockItemKeyInfo.EntityIdList.TestRun).NotEmpty();
            }
        }
}
