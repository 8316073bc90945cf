/*
 * Carries a user record whose snake_case properties match the fields of an external user payload,
 * plus a tracked password change. Public code can set the password only through SetPassword, which
 * also raises a dirty flag. That flag is kept out of data-contract serialization, and UserMapping
 * reads it to decide whether to copy the password. Equality and hashing cover the same fields,
 * including the dirty flag but not the password text. IdpUserList wraps a list of these users
 * under Results.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Lorbevel.IdpConnect.DataAccess.IDP
{
    [ComVisible(false)]
    public class IdpUser
    {
        public string email { get; set; }
        public string guid { get; set; }
        public string password { get; private set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string middle_name { get; set; }
        public string fax { get; set; }
        public string home_phone { get; set; }
        public string cell_phone { get; set; }
        public string work_phone { get; set; }
        public bool is_active { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string city { get; set; }
        public string zip_code { get; set; }
        public string state { get; set; }
        public string country { get; set; }

        /// <summary>
        /// Starts false and only ever turns true, since nothing shown resets it, so once
        /// SetPassword succeeds the user stays dirty.
        /// </summary>
        private bool _isPasswordDirty;


        public void SetPassword(string newPassword)
        {
            // Null and empty strings are rejected with ArgumentException before any state changes,
            // so a failed call leaves both the password and the dirty flag as they were.
            if (string.IsNullOrEmpty(newPassword))
                throw new System.ArgumentException("newPassword");
            password = newPassword;
            _isPasswordDirty = true;
        }

        [IgnoreDataMember]
        public bool IsPasswordDirty
        {
            get { return _isPasswordDirty; }
        }

        /// <summary>
        /// Compares each field with ordinal string equality, and two nulls count as equal. The
        /// password text is left out, so two dirty users with different passwords still compare
        /// equal. The other user must be non-null, which the public Equals ensures.
        /// </summary>
        protected bool Equals(IdpUser other)
        {
            return string.Equals(address_1, other.address_1) && string.Equals(address_2, other.address_2) && string.Equals(cell_phone, other.cell_phone) && string.Equals(city, other.city) && string.Equals(country, other.country) && string.Equals(email, other.email) && string.Equals(fax, other.fax) && string.Equals(first_name, other.first_name) && string.Equals(guid, other.guid) && string.Equals(home_phone, other.home_phone) && is_active.Equals(other.is_active) && string.Equals(last_name, other.last_name) && string.Equals(middle_name, other.middle_name) && string.Equals(state, other.state) && string.Equals(work_phone, other.work_phone) && string.Equals(zip_code, other.zip_code) && IsPasswordDirty.Equals(other.IsPasswordDirty);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            var other = obj as IdpUser;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Folds the same fields Equals uses, in a fixed order, as hash*397 XOR next, with null
        /// counting as 0, and unchecked lets the multiply wrap instead of throwing. With every
        /// string null and both flags false, each step stays 0 and the result is 0.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (address_1 != null ? address_1.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (address_2 != null ? address_2.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (cell_phone != null ? cell_phone.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (city != null ? city.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (country != null ? country.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (email != null ? email.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (fax != null ? fax.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (first_name != null ? first_name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (guid != null ? guid.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (home_phone != null ? home_phone.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ is_active.GetHashCode();
                hashCode = (hashCode*397) ^ (last_name != null ? last_name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (middle_name != null ? middle_name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (state != null ? state.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (work_phone != null ? work_phone.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (zip_code != null ? zip_code.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ IsPasswordDirty.GetHashCode();
                return hashCode;
            }
        }
    }

    class IdpUserList
    {
        public List<IdpUser> Results { get; set; }
    }
}
