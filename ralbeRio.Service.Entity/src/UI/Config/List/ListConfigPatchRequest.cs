/*
 * Describes the PATCH call that changes listing settings for lists in a project, and it returns no
 * body. Through IConfigPatchRequest it carries the selectors panel position.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.List
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/listing/config", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListConfigPatchRequest : IReturnVoid, IRequestDto, IProjectSpecificDto, IConfigPatchRequest
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a body without this field leaves it null instead of taking the enum's
        /// default value.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public SelectorsPanelPosition? SelectorsPanelPosition { get; set; }
    }
}
