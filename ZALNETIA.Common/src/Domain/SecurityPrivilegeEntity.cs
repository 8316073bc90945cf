/*
 * Holds the read, add, update and delete privileges for one entity code, each stored as a string
 * rather than a bool.
 */
namespace ZALNETIA.Common.Domain
{
    public class SecurityPrivilegeEntity
    {
        public string EntityCode { get; set; }
        public string CanRead { get; set; }
        public string CanAdd { get; set; }
        public string CanUpdate { get; set; }
        public string CanDelete { get; set; }
    }
}
