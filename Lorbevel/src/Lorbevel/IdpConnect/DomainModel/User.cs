using System;
using System.Net.Mail;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.DomainModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class User
    {
        private readonly MailAddress _Email;

        /// <summary>
        /// Null is rejected explicitly; any other string goes to MailAddress, which throws when it
        /// is empty or not a valid address, so an invalid email never yields a User.
        /// </summary>
        public User(string Email)
        {
            if (Email == null) throw new ArgumentNullException(nameof(Email));
            _Email = new MailAddress(Email);
        }

        public string UserId { get; set; }

        public string Email
        {
            // Returns only the address part parsed by MailAddress, so a display name passed along
            // with the address is dropped.
            get { return _Email.Address; }
            // Assignments are accepted but discarded; the value stays the one parsed in the
            // constructor.
            set { }
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public bool Active { get; set; }

        public string MiddleName { get; set; }

        public string HomePhone { get; set; }

        public string WorkPhone { get; set; }

        public string CellPhone { get; set; }

        public string Fax { get; set; }

        public string Password { get; set; }

        public override string ToString()
        {
            // Placeholders are reordered: the output is "[Email, UserId, Active|Inactive]
            // FirstName LastName" followed by password="********" when a password is set, or
            // password="" when it is null.
            return string.Format(@"[{1}, {0}, {4}] {2} {3} (password=""{5}"")",
                UserId, Email, FirstName, LastName, Active ? "Active" : "Inactive", Password == null ? "" : "********");
        }

        protected bool Equals(User other)
        {
            // The email is compared ordinally ignoring case, while all other strings use
            // case-sensitive ordinal comparison, so names differing only in case make users
            // unequal.
            return string.Equals(this._Email.Address, other._Email.Address, StringComparison.OrdinalIgnoreCase) &&
                   Active.Equals(other.Active) && string.Equals(CellPhone, other.CellPhone) &&
                   string.Equals(Fax, other.Fax) && string.Equals(FirstName, other.FirstName) &&
                   string.Equals(HomePhone, other.HomePhone) && string.Equals(LastName, other.LastName) &&
                   string.Equals(MiddleName, other.MiddleName) && string.Equals(Password, other.Password) &&
                   string.Equals(UserId, other.UserId) && string.Equals(WorkPhone, other.WorkPhone);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // User even with identical fields.
            if (obj.GetType() != GetType()) return false;
            return Equals((User) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Lowercasing the address keeps emails that differ only in case on the same hash,
                // matching the case-insensitive comparison in Equals.
                var hashCode = _Email != null ? _Email.Address.ToLower().GetHashCode() : 0;
                // Each field folds in as hash*397 XOR fieldHash inside unchecked, so overflow
                // wraps instead of throwing; because these fields are settable, changing one
                // alters the hash of a user already stored in a hash-based collection.
                hashCode = (hashCode * 397) ^ Active.GetHashCode();
                hashCode = (hashCode * 397) ^ (CellPhone != null ? CellPhone.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Fax != null ? Fax.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (FirstName != null ? FirstName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (HomePhone != null ? HomePhone.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LastName != null ? LastName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (MiddleName != null ? MiddleName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Password != null ? Password.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (UserId != null ? UserId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (WorkPhone != null ? WorkPhone.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
