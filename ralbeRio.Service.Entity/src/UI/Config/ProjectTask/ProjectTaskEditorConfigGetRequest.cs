/*
 * Describes the GET call for the project task editor's configuration, answered with an
 * EditorConfigResponse. That is the same response type the list manager editor call uses. The
 * route notes require an existing project and Read privilege for ProjectTasks.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ProjectTask
{
    [DataContract]
    [Api(Description = "Config service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/editor/config", "GET",
       Summary = @"Returns configurations for editor",
       Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for ProjectTasks.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTaskEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query value: with no ?Id= it stays null, while ?Id=12 sets it to 12.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
