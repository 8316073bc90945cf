using System.Runtime.InteropServices;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect.Sync.Merge
{
    [ComVisible(false)]
    public class MergeUserFromIDPToALM : IMerge<User>
    {
        /// <summary>
        /// The result is the ALM user with only the UserId taken from the IDP side. It is never
        /// null when an ALM match exists, so every matched user is stored. IDP-only users are never
        /// created.
        /// </summary>
        public User Merge(User target, User source)
        {
            // the source must be always non-null - because we are storing the source data in IDP
            if (target != null)
            {
                // target not null - merge
                return new User(target.Email)
                {
                    FirstName = target.FirstName,
                    LastName = target.LastName,
                    MiddleName = target.MiddleName,
                    Fax = target.Fax,
                    WorkPhone = target.WorkPhone,
                    CellPhone = target.CellPhone,
                    HomePhone = target.HomePhone,
                    UserId = source.UserId,
                    Password = target.Password,
                    Active = target.Active
                };
            }

            // we can't possibly add source item to the target (ALM) DB
            return null;

        }
    }
}
