/*
 * Declares the GET request for the defect custom-field editor workflow within one project, whose
 * route uses the bugs path segment and whose shape comes from the shared workflow base class.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Defect {
    /// <summary>
    /// Declares no members of its own, so the ProjectId placeholder in the route can only bind to
    /// what the base class provides.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields/editor/workflow", "GET",
        Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase {
    }
}
