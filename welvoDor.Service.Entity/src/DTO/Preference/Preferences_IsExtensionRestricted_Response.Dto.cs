/*
 * Reply contract for Preferences_IsExtensionRestricted, which returns a single boolean under its
 * Result member name.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_IsExtensionRestrictedResponse : IResponseDto
    {
        [DataMember(Name = "Preferences_IsExtensionRestrictedResult")]
        public bool Result { get; set; }
    }
}
