#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SsoManagement
{
    /// <summary>
    /// Gets the SSO settings
    /// </summary>
    [DataContract]
    [Api(Description = "SsoManagement service")]
    [Route("/ui/ssomanagement", "GET")]
    public class SsoManagementGetRequest : IRequestDto, ISecurityAdminDto, IReturn<SsoManagementResponse>
    {
    }
}
