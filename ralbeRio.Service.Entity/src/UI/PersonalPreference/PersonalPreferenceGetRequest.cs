/*
 * Parameterless GET on /ui/personalpreferences whose typed reply is PersonalPreferenceResponse;
 * the request itself names no user.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.PersonalPreference
{
    [DataContract, Api(Description = "PersonalPreference service"),
     Route("/ui/personalpreferences", "GET")]
    public class PersonalPreferenceGetRequest : IRequestDto, IReturn<PersonalPreferenceResponse>
    {
    }
}
