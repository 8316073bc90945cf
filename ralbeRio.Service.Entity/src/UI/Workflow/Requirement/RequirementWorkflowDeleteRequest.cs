using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.Requirement
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/workflows/{Id}", "DELETE", Summary = "Delete workflow state")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementWorkflowDeleteRequest : WorkflowDeleteRequestBase
    {
    }
}
