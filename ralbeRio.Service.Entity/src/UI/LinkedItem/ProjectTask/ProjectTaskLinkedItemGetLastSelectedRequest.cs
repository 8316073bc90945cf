/*
 * Requests, per project rather than per task, the last-selected linked-item choices for project
 * tasks. The route has no {Id} and the class does not implement IEntityIdSpecificDto, so only
 * ProjectId is bound. The POST at the same path returns the same LastSelectedLinkedItemResponse
 * type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/lastselectedlinkeditem", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskLinkedItemGetLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project task belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
