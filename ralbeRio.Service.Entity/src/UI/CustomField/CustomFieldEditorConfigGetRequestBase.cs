/*
 * Shared request for an editor configuration that holds only the project id from the route path.
 * Its IReturn tag names EditorConfigResponse as the reply type, and subclasses supply the route
 * and entity code.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    public class CustomFieldEditorConfigGetRequestBase : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
