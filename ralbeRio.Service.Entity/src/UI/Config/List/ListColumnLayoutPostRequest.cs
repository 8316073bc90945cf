/*
 * Describes the PATCH call that stores the number of layout columns for one list's editor within a
 * project, and it returns no body. ProjectId and ListManagerId both come from route segments. The
 * request is tagged with the List entity code.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.List
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.List)]

	public class ListColumnLayoutPostRequest : IReturnVoid, IRequestDto, IProjectSpecificDto, IListManagerIdDto
	{
        /// <summary>
        /// Plain int, so a body that omits it arrives as 0.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Taken from the {ListManagerId} route segment and exposed through IListManagerIdDto.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
