/*
 * Sends a parameter list for one test. The path segments give the project and test IDs, the body
 * carries an array of parameter definitions, and typed clients expect a
 * ResponseTestParamsCollection back.
 */
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestParams.Test
{
    [Route("/api/v2/projects/{ProjectId}/tests/{Id}/params", "PUT",
        Summary = "Update a list of the parameters of the test",
        Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestLibrary)]
    public class RequestTestParamsPut : IRequestDto, IReturn<ResponseTestParamsCollection>, IProjectSpecificDto, IIdentifiableDto
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId { get; set; }
		
        [ApiMember(Name="Id", DataType="int", Description="The ID of the test", IsRequired=true, ParameterType="path")]
        public int Id { get; set; }

        /// <summary>
        /// Each element gives a name, a description and a default value; elements carry no ID of
        /// their own.
        /// </summary>
        [Description("The array of the parameters for test to update")]
        public TestParamsDefinitionDto[] TestParamsDefinition { get; set; }
    }
}
