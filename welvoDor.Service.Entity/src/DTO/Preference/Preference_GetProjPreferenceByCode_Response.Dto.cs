/*
 * Reply contract for Preferences_GetProjPreferenceByCode, which returns the preference as a single
 * string.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_GetProjPreferenceByCodeResponse : IResponseDto
    {
        [DataMember(Name = "Preferences_GetProjPreferenceByCodeResult")]
        public string Result { get; set; }
    }
}
