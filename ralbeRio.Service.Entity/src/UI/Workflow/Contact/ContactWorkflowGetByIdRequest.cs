using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.Contact
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/contacts/workflows/{Id}", "GET", Summary = "Get workflow state")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactWorkflowGetByIdRequest : WorkflowGetByIdRequestBase
    {
    }
}
