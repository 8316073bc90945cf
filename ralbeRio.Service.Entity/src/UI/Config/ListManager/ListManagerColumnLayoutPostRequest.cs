/*
 * Describes the PATCH call that stores the number of layout columns for the list manager editor in
 * a project. Unlike the list version, it takes no ListManagerId, and it returns no body.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ListManager
{
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/listmanager/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ListManager)]

	public class ListManagerColumnLayoutPostRequest : IReturnVoid, IRequestDto, IProjectSpecificDto
	{
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Plain int, so a body that omits it arrives as 0.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }
    }
}
