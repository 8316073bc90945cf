/*
 * Describes the GET request that lists all defect folders of one project. ProjectId is the only
 * input and is taken from the path segment of the route. Through
 * IReturn<ResponseFolderCollection>, typed ServiceStack clients know to deserialize the reply as
 * that collection type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.Defect
{
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/bugs/folders", "GET", Summary = "Returns the list of folders of the defects", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the defect that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFolderGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFolderCollection>
    {
        /// <summary>
        /// Unique identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The ID of the project")]
        public int ProjectId
        {
            // ProjectId is a non-nullable int, so it reads 0 when no value was bound.
            get;
            set;
        }
    }
}
