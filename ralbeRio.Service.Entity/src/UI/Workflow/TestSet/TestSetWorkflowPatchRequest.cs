using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.TestSet
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/testsets/workflows/{Id}", "PATCH", Summary = "Update workflow state")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetWorkflowPatchRequest : WorkflowPatchRequestBase
    {
    }
}
