/*
 * Declares the POST route that copies test configurations into another project and tags the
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
    [Route("/ui/projects/{ProjectId}/testconfigurations/bulkcopytoproject", "POST", Summary = "Copies test configurations from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationBulkCopyToProjectRequest : BulkCopyToProjectBaseRequest
    {
    }
}
