/*
 * Request DTO for removing one link from a defect through an HTTP DELETE. Unlike the batch
 * variant, which posts an array in the body, this request carries every identifier in the path.
 * ProjectId, Id and LinkId all fill from the route segments of the same names. The route notes
 * require that the project and defect exist and that the caller holds Update on the defect.
 * IReturnVoid declares that no response body comes back.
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
    [Route( "/ui/projects/{ProjectId}/bugs/{Id}/linkeditems/{LinkId}", "DELETE", Summary = "Deletes the link by Id", Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Update privilege for the defects to which the link will be added" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember( Name = "ProjectId", IsRequired = true )]
        [ApiMember( Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true )]
        public int ProjectId { get; set; }

        [DataMember( Name = "Id", IsRequired = true )]
        [ApiMember( Name = "Id", Description = "The ID of the defect whose links you want to get", ParameterType = "path", IsRequired = true )]
        public int Id { get; set; }

        /// <summary>
        /// This value is bound from the {LinkId} segment, so its name must match that placeholder.
        /// A single ID here is the difference from DefectLinkedItemDeleteArrayRequest.
        /// </summary>
        [DataMember( Name = "LinkId", IsRequired = true )]
        [ApiMember( Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true )]
        public int LinkId { get; set; }

        /// <summary>
        /// This flag is not in the route template, so it travels as a query parameter. It defaults
        /// to false when absent.
        /// </summary>
        [DataMember( Name = "IsSequentialRequest" )]
        [ApiMember( Name = "IsSequentialRequest", ParameterType = "query" )]
        public bool IsSequentialRequest { get; set; }
    }
}
