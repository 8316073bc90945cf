/*
 * Reply contract for Preferences_DeleteProjectPreference; it declares no data members, so the
 * reply carries no result.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_DeleteProjectPreferenceResponse : IResponseDto
    {
    }
}
