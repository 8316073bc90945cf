using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.Release
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/releases/workflows", "POST", Summary = "Add workflow state")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseWorkflowPostRequest : WorkflowPostRequestBase
    {
    }
}
