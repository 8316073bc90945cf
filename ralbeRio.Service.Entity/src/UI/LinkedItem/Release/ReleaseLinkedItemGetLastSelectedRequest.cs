/*
 * Requests the last-selected linked-item choices for releases within one project. Only ProjectId
 * is bound, from the path, since the route has no {Id}. The POST at the same path sends the
 * selections and returns the same LastSelectedLinkedItemResponse type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/lastselectedlinkeditem", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseLinkedItemGetLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the requirement belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
