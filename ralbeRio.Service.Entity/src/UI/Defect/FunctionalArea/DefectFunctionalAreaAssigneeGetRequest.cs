using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Defect.FunctionalArea
{
    /// <summary>
    /// Answers GET on the bug functional-area assignee route and returns a
    /// DefectFunctionalAreaAssigneeResponseCollection. The EntityCode.Defect marker ties the request
    /// to the bug entity rather than to custom fields.
    /// </summary>
    [Api("FunctionalArea assignee service")]
    [Route("/ui/projects/{ProjectId}/bugs/functionalareaassignees", "GET", Summary = "Returns the list of functional area assignees")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    [DataContract]
    public class DefectFunctionalAreaAssigneeGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DefectFunctionalAreaAssigneeResponseCollection>
    {
        /// <summary>
        /// Bound from the {ProjectId} path segment, so the route cannot match without it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the FunctionalArea belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
