/*
 * Declares the POST bulk-copy route for test configurations within a project and tags the request
 * with the TestConfiguration entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.TestConfiguration
{
    [DataContract]
    [Api(Description = "TestConfigurationBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/bulkcopy", "POST", Summary = "Clones multiple test configurations")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationBulkCopyRequest : BulkCopyBaseRequest
    {
    }
}
