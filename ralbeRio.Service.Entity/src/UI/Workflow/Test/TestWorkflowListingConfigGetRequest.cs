using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow.Test
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "Workflow service")]
    [Route("/ui/projects/{ProjectId}/tests/workflows/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestWorkflowListingConfigGetRequest : WorkflowListingConfigGetRequestBase
    {
    }
}
