/*
 * Decides what, if anything, is written to the IDP for one ALM user; when both users exist their
 * emails must match. With no IDP user the result is a new user with the ALM status and password.
 * Otherwise a result comes back only when a name changed, and it keeps the IDP id, status and
 * password. Null means nothing to store.
 */
using System;
using System.Runtime.InteropServices;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect.Sync.Merge
{
    [ComVisible(false)]
    public class MergeUserFromALMToIDP : IMerge<User>
    {
        public User Merge(User target, User source)
        {
            if(target != null && !target.Email.Equals(source.Email, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Emails do not match");

            var newTarget = new User(source.Email)
            {
                FirstName = source.FirstName,
                LastName = source.LastName,
                MiddleName = source.MiddleName,
                Fax = source.Fax,
                WorkPhone = source.WorkPhone,
                CellPhone = source.CellPhone,
                HomePhone = source.HomePhone
            };

            if (target == null)
            {
                // new user
                newTarget.UserId = null;
                newTarget.Active = source.Active;
                newTarget.Password = source.Password;

            }
            else if (target.FirstName != source.FirstName && !string.IsNullOrEmpty(source.FirstName) ||
                     target.LastName != source.LastName && !string.IsNullOrEmpty(source.LastName) ||
                     target.MiddleName != source.MiddleName && !string.IsNullOrEmpty(source.MiddleName))
            {
                // Reached when the first, last or middle name differs and the ALM value is
                // non-empty: an IDP first name "Ann" against an ALM "Anna" qualifies, while an
                // empty ALM name or a change to phone numbers only does not.
                newTarget.UserId = target.UserId;
                newTarget.Active = target.Active;
                newTarget.Password = target.Password;
            }
            else
            {
                // nothing to update
                return null;

            }
            return newTarget;
        }
    }
}
