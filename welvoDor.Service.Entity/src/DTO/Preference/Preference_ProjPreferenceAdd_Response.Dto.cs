/*
 * Reply contract for Preferences_ProjPreferenceAdd, which returns a single integer under its
 * Result member name.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_ProjPreferenceAddResponse : IResponseDto
    {
        [DataMember(Name = "Preferences_ProjPreferenceAddResult")]
        public int Result { get; set; }
    }
}
