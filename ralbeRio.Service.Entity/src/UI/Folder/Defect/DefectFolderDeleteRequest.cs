/*
 * Describes the DELETE request that removes one defect folder, identified by project and folder
 * ID, for the ServiceStack service layer. Both IDs come from the URL path: the route's {ProjectId}
 * and {Id} segments are bound to the properties of the same names. The IReturnVoid marker tells
 * typed clients that no response body is expected.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Folder.Defect
{
    /// <summary>
    /// The GET request for a single defect folder uses this same path template, so the HTTP verb
    /// alone selects which DTO ServiceStack binds.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/bugs/folders/{Id}", "DELETE", Summary = "Delete folder by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the defect that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFolderDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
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
        /// Unique identifier of the folder
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path", Description = "The ID of the folder to delete")]
        public int Id
        {
            get;
            set;
        }
    }
}
