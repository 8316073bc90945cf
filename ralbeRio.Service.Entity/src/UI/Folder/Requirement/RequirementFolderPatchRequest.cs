/*
 * Describes a PATCH that updates one requirement folder, found through the path values ProjectId
 * and Id, and returns no response DTO. The body members are all optional.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Requirement
{
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/folders/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFolderPatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        /// <summary>
        /// FolderName and Description have no required flag, so either may stay null when the body
        /// leaves it out.
        /// </summary>
        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName { get; set; }
        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description { get; set; }
        /// <summary>
        /// ParentId is int? here, unlike the plain int of the POST request, so an omitted value
        /// stays null and can be told apart from 0.
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int? ParentId { get; set; }
        /// <summary>
        /// IsActive is bool?, so an omitted value stays null rather than becoming false.
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the folder is enabled (active)")]
        public bool? IsActive { get; set; }
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
