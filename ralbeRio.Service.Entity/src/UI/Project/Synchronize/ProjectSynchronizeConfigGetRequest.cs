/*
 * Parameterless GET on /ui/syncprojects/entities/config that returns a
 * ProjectSynchronizeConfigResponse; apart from the route, it carries only the security-admin
 * marker and the project entity-code tag.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    [Route("/ui/syncprojects/entities/config", "GET")]
    [Api("... related to sync projects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectSynchronizeConfigGetRequest : IRequestDto, ISecurityAdminDto, IReturn<ProjectSynchronizeConfigResponse>
    {
    }
}
