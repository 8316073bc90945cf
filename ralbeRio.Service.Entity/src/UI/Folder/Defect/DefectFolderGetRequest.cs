/*
 * Describes the GET request that fetches a single defect folder, with the project and folder IDs
 * both bound from the path. It shares its URL template with the DELETE request for defect folders,
 * so ServiceStack tells the two apart by verb. The IReturn<FolderResponseFull> marker names the
 * type that typed clients deserialize the reply into.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Defect
{
    /// <summary>
    /// The Id property implements IEntityIdSpecificDto&lt;int&gt;, so code that works through that
    /// interface reads the folder ID from here.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/bugs/folders/{Id}", "GET", Summary = "Returns information about folder by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the defect that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFolderGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FolderResponseFull>
    {
        /// <summary>
        /// Unique identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The ID of the project")]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the folder.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path", Description = "The ID of the folder to get")]
        public int Id
        {
            get;
            set;
        }
    }
}
