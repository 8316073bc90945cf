using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.ProjectTask
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/workflows/fields", "PATCH", Summary = "Update the fields of a workflow state")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskWorkflowFieldPatchRequest : WorkflowFieldPatchRequestBase
    {
    }
}
