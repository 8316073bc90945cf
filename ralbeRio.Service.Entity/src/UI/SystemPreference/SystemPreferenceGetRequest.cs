/*
 * Empty GET request at /ui/systempreferences; the route and verb alone ask for a
 * SystemPreferenceResponse.
 */
using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SystemPreference
{
    [Api(Description = "SsoManagement service")]
    [Route("/ui/systempreferences", "GET")]
    public class SystemPreferenceGetRequest : IRequestDto, ISecurityAdminDto, IReturn<SystemPreferenceResponse>
    {
    }
}
