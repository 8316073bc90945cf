/*
 * Domain user whose email is checked and fixed when the object is built: the constructor throws on
 * null, MailAddress rejects a malformed address, and the Email setter discards whatever is
 * assigned. The name, phone, status and password fields are plain settable properties. Equality
 * compares the email ignoring case and every other field exactly, and the hash is built to match.
 */
using System;
using System.Net.Mail;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.DomainModel
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class User
    {
        /// <summary>
        /// Holds the parsed address; Email returns only its Address part, so any display-name text
        /// in the constructor input is not kept.
        /// </summary>
        private readonly MailAddress _Email;

        public User(string Email)
        {
            if (Email == null)
                throw new ArgumentNullException("Email");
            _Email = new MailAddress(Email);
        }

        public string UserId { get; set; }

        public string Email
        {
            get { return _Email.Address; }
            // Assignments are ignored, so a different email needs a new User instance, which is
            // what the merge classes create.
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

#region Equals Methods
        public override string ToString()
        {
            return $"[{Email}, {UserId}, {(Active ? "Active" : "Inactive")}] {FirstName} {LastName}";
        }

        protected bool Equals(User other)
        {
            // The email is compared with OrdinalIgnoreCase and every other string ordinally with
            // case; Password and UserId count as well, so two records for the same address that
            // differ only in id are unequal.
            return string.Equals(_Email.Address, other._Email.Address, StringComparison.OrdinalIgnoreCase) &&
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
            // Requires the exact same runtime type, so an instance of a subclass never equals a
            // plain User.
            if (obj.GetType() != GetType()) return false;
            return Equals((User) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Lowercases the email so that addresses differing only in case give the same
                // hash; each later step multiplies by 397 and XORs in the next field's hash, and
                // overflow wraps inside unchecked.
                var hashCode = (_Email != null ? _Email.Address.ToLower().GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Active.GetHashCode();
                hashCode = (hashCode*397) ^ (CellPhone != null ? CellPhone.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Fax != null ? Fax.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (FirstName != null ? FirstName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (HomePhone != null ? HomePhone.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (LastName != null ? LastName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (MiddleName != null ? MiddleName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Password != null ? Password.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (UserId != null ? UserId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (WorkPhone != null ? WorkPhone.GetHashCode() : 0);
                return hashCode;
            }
        }
#endregion
    }
}
