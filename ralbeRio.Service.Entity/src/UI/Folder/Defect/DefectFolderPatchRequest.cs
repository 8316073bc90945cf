/*
 * Partial update of one defect folder. ProjectId and Id come from the PATCH URL, the body carries
 * the folder fields to change, and the response has no body. The route's Notes require the Update
 * privilege for the defects stored in the folder.
 */
namespace ralbeRio.Service.Entity.UI.Folder.Defect
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/bugs/folders/{Id}", "PATCH", Summary = "Updates the specified fields of an folders", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the defect that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFolderPatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName { get; set; }

        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description { get; set; }

        /// <summary>
        /// ParentId and IsActive are nullable, so an omitted field stays null and can be told apart
        /// from a value sent on purpose; FolderName and Description are strings and are null when
        /// omitted.
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int? ParentId { get; set; }

        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the folder is enabled (active)")]
        public bool? IsActive { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id names the folder being changed, while a new parent travels separately in ParentId.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
