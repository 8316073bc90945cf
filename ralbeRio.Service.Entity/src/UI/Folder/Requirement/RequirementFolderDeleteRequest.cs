/*
 * Describes a DELETE of one requirement folder, located by the two path values ProjectId and Id;
 * requirement routes use the functionalspecs segment, and nothing is returned.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Requirement
{
    /// <summary>
    /// IEntityIdSpecificDto&lt;int&gt; exposes Id as the int key of the folder, alongside the
    /// project.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/folders/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFolderDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Id is required because the route template only matches with a {Id} segment present.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
