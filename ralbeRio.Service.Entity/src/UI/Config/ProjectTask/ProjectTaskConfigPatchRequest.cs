/*
 * Describes the PATCH call that changes listing settings for project tasks in a project, and it
 * returns no body. Like the list version, it carries the selectors panel position through
 * IConfigPatchRequest.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ProjectTask
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/listing/config", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskConfigPatchRequest : IReturnVoid, IRequestDto, IProjectSpecificDto, IConfigPatchRequest
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so null stands for a field left out of the body rather than the enum's default
        /// value.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public SelectorsPanelPosition? SelectorsPanelPosition { get; set; }
    }
}
