/*
 * Asks for the last-selected linked-item settings of requirements within a project and declares
 * LastSelectedLinkedItemResponse as its reply type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    /// <summary>
    /// The route has no {Id} segment, so the request is scoped to the project only, not to a single
    /// requirement.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/lastselectedlinkeditem", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemGetLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The ID of the project to which the requirement belongs", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
