/*
 * Declares the GET request for the project plan custom-field editor workflow inside a project,
 * reusing the shared workflow request base class.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.ProjectPlan {
    /// <summary>
    /// Has no own members, so the ProjectId placeholder and any workflow inputs can only come from
    /// the base class.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/projectplans/customfields/editor/workflow", "GET",
        Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase {
    }
}
