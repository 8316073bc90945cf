/*
 * Lists the parameters of one test: the route binds {ProjectId} and {Id}, where Id is the test's
 * ID, and the response is a ResponseTestParamsCollection.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestParams.Test
{
    /// <summary>
    /// This uses the same path as the PUT request; only the verb differs.
    /// </summary>
    [Route("/api/v2/projects/{ProjectId}/tests/{Id}/params", "GET",
        Summary = "Get a list of the parameters of the test",
        Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestLibrary)]
    public class RequestTestParamsGet : IRequestDto, IReturn<ResponseTestParamsCollection>, IProjectSpecificDto, IIdentifiableDto
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId { get; set; }
		
        /// <summary>
        /// Identifies a test, not a parameter; parameters have no ID of their own in these DTOs.
        /// </summary>
        [ApiMember(Name="Id", DataType="int", Description="The ID of the test", IsRequired=true, ParameterType="path")]
        public int Id { get; set; }
    }
}
