/*
 * Describes the GET request that lists the release folders of one project, taking the project ID
 * from the URL path and declaring ResponseFolderCollection as the typed result.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Release
{
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/releases/folders", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFolderGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFolderCollection>
    {
        /// <summary>
        /// The only input: there is no paging or filter member, so the request always asks for the
        /// project's whole folder set.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
