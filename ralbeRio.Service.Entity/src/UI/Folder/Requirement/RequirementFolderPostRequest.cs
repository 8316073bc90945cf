/*
 * Describes a POST that creates a requirement folder under ParentId with a name and description;
 * only ProjectId comes from the path, and no response DTO is returned.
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
    [Route("/ui/projects/{ProjectId}/functionalspecs/folders", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFolderPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// ParentId is a non-nullable int, so omitting it yields 0, unlike the nullable ParentId of
        /// the PATCH request.
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int ParentId { get; set; }
        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName { get; set; }
        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description { get; set; }
        /// <summary>
        /// ProjectId is bound from the {ProjectId} route segment and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
