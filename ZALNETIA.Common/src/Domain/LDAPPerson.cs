namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Used for LDAP account sync
    /// </summary>
    public class LDAPPerson
    {
        /// <summary>
        /// Directory attributes used to create or match a user account.
        /// </summary>
        public string UserName { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Middle initial, kept as it stands in the directory.
        /// </summary>
        public string Mi { get; set; }
    }
}
