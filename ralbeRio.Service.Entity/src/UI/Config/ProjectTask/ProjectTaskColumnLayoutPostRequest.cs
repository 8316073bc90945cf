/*
 * Describes the PATCH call that stores the number of layout columns for the project task editor in
 * a project. It is tagged with the ProjectTask entity code and returns no body.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ProjectTask
{
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]

	public class ProjectTaskColumnLayoutPostRequest : IReturnVoid, IRequestDto, IProjectSpecificDto
	{
        /// <summary>
        /// Plain int, so a body that omits it arrives as 0.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
