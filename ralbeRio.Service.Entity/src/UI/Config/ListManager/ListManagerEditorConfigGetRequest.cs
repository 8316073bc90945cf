/*
 * Describes the GET call for the list manager editor's configuration in a project, answered with
 * an EditorConfigResponse. ProjectId comes from the path, and an optional Id comes from the query
 * string.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ListManager
{
    [DataContract]
    [Api(Description = "Config service")]
    [Route("/ui/projects/{ProjectId}/listmanager/editor/config", "GET",
       Summary = @"Returns configurations for editor")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ListManager)]
    public class ListManagerEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a call without ?Id= in the query leaves it null, while ?Id=12 sets it to
        /// 12.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
