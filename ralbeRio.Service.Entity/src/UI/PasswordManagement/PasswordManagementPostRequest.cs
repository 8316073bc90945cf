/*
 * Body for POST on /ui/passwordmanagement, which returns no content. Its members use the same
 * names as PasswordManagementResponse, but every one is nullable, so a client can send only some
 * settings and an omitted one deserializes to null rather than false or zero. For example, a body
 * holding only MinimumLength 8 leaves the other six null.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.PasswordManagement
{
    [DataContract, Api, Route("/ui/passwordmanagement", "POST")]
    public class PasswordManagementPostRequest : IRequestDto, ISecurityAdminDto, IReturnVoid
    {
        [DataMember(Name = "AdvancedPassword")]
        public bool? AdvancedPassword { get; set; }

        [DataMember(Name = "MinimumLength")]
        public int? MinimumLength { get; set; }

        [DataMember(Name = "ReusePolicy")]
        public int? ReusePolicy { get; set; }

        [DataMember(Name = "ExpirationDays")]
        public int? ExpirationDays { get; set; }

        [DataMember(Name = "Alphanumeric")]
        public bool? Alphanumeric { get; set; }

        [DataMember(Name = "FailedLoginAttempts")]
        public int? FailedLoginAttempts { get; set; }

        [DataMember(Name = "MinutesToLock")]
        public int? MinutesToLock { get; set; }
    }
}
