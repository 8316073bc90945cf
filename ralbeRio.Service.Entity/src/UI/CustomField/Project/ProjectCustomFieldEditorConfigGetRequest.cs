/*
 * Declares the parameterless GET request for the project custom-field editor configuration, typed
 * to return EditorConfigResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// Same shape as the person editor config request; only the route and the EntityCode.Project
    /// tag tell them apart.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields/editor/config", "GET",
        Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldEditorConfigGetRequest :
        IRequestDto,
        IReturn<EditorConfigResponse> {
    }
}
