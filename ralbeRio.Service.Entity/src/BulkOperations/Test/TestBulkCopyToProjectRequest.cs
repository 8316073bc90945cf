/*
 * Declares the POST route that copies tests into another project and tags the request with the
 * Test entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.Test
{
    [DataContract]
    [Api(Description = "TestBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/tests/bulkcopytoproject", "POST", Summary = "Copies tests from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestBulkCopyToProjectRequest : BulkCopyToProjectBaseRequest
    {
    }
}
