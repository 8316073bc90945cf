/*
 * Declares the POST bulk-update route for test configurations within a project and tags the
 * request with the TestConfiguration entity code.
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
    [Route("/ui/projects/{ProjectId}/testconfigurations/bulkupdate", "POST", Summary = "Updates multiple test configurations")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
