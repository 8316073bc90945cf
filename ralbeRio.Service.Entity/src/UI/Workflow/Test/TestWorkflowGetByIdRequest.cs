using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.Test
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/tests/workflows/{Id}", "GET", Summary = "Get workflow state")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestWorkflowGetByIdRequest : WorkflowGetByIdRequestBase
    {
    }
}
