/*
 * Creates a defect folder in the project named in the URL. The body carries the parent id, name
 * and description, and the response has no body.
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
    [Route("/ui/projects/{ProjectId}/bugs/folders", "POST", Summary = "Creates a new folder", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the defects for which the folder will be added")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFolderPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// A plain int, unlike the nullable ParentId of the patch request, so a body without it
        /// deserializes to 0.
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
        /// Bound from the {ProjectId} path segment; its ApiMember entry gives no Description.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
