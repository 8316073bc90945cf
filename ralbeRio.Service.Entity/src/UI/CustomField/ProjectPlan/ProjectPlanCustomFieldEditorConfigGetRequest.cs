/*
 * Declares the GET request for the project plan custom-field editor configuration within one
 * project, shaped by the editor-config base class.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectPlan {
    /// <summary>
    /// Unlike the person and project variants it uses the base class, and its route carries a
    /// ProjectId placeholder that the class itself does not declare.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projectplans/customfields/editor/config", "GET",
        Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase {
    }
}
