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
    [Route("/ui/projects/{ProjectId}/contacts/workflows", "GET", Summary = "Returns the list of workflow states")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactWorkflowGetRequest : WorkflowGetRequestBase
    {
    }
}
