/*
 * Reply for GET on /ui/passwordmanagement, holding the seven settings under the same data member
 * names as PasswordManagementPostRequest, so a value read here can be posted back. The members are
 * non-nullable, so any that are not set come out as false or zero.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.PasswordManagement
{
    [Api]
    public class PasswordManagementResponse : IResponseDto
    {
        [DataMember(Name = "AdvancedPassword")]
        public bool AdvancedPassword { get; set; }

        [DataMember(Name = "MinimumLength")]
        public int MinimumLength { get; set; }

        [DataMember(Name = "ReusePolicy")]
        public int ReusePolicy { get; set; }

        [DataMember(Name = "ExpirationDays")]
        public int ExpirationDays { get; set; }

        [DataMember(Name = "Alphanumeric")]
        public bool Alphanumeric { get; set; }

        [DataMember(Name = "FailedLoginAttempts")]
        public int FailedLoginAttempts { get; set; }

        [DataMember(Name = "MinutesToLock")]
        public int MinutesToLock { get; set; }
    }
}
