/*
 * Declares the parameterless GET request for the person custom-field editor configuration; IReturn
 * ties it to EditorConfigResponse so typed clients know the reply type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// Carries no members because the route has no placeholders; the route and the
    /// EntityCode.Person tag alone set it apart from the project variant.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields/editor/config", "GET",
        Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldEditorConfigGetRequest :
        IRequestDto,
        IReturn<EditorConfigResponse> {
    }
}
