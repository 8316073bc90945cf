/*
 * Declares the POST bulk-delete route for test configurations within a project and tags the
 * request with the TestConfiguration entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.TestConfiguration
{
    [DataContract]
    [Api(Description = "TestConfigurationBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/bulkdelete", "POST", Summary = "Deletes multiple test configurations")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
