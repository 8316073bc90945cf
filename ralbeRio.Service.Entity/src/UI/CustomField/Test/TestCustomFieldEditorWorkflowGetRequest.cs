/*
 * Exposes the base editor-workflow request on the tests path with EntityCode.Test and adds no
 * members. ProjectId comes from the path and WorkflowValues from the query.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.Test
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/tests/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {
    }
}
