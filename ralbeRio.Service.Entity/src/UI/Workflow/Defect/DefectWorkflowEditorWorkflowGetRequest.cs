using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.Defect
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/bugs/workflows/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectWorkflowEditorWorkflowGetRequest : WorkflowEditorWorkflowGetRequestBase
    {
    }
}
