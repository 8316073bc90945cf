/*
 * Request DTO for a GET that fetches the last selected linked item for defects in one project. It
 * carries only ProjectId, with no defect ID. IReturn<LastSelectedLinkedItemResponse> ties the
 * typed response to this request.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Defect
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ServiceStack.ServiceHost;

    using ZALNETIA.Common.Constants;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/bugs/lastselectedlinkeditem", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemGetLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        /// <summary>
        /// The project ID is the only input, so the lookup is scoped per project for the defect
        /// entity.
        /// </summary>
        [DataMember( Name = "ProjectId", IsRequired = true )]
        [ApiMember( Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true )]
        public int ProjectId { get; set; }
    }
}
