/*
 * GET request for the list custom field editor's workflow, routed per project without a list
 * manager Id. It declares nothing itself, so its bound values come from
 * CustomFieldEditorWorkflowGetRequestBase.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.UI.CustomField;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/customfields/editor/workflow", "GET",
        Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {
    }
}
