/*
 * Sends a parameter list for one test set. The path segments give the project and test set IDs,
 * the body carries TestParamsDefinitionDto elements, and typed clients expect a
 * ResponseTestParamsCollection back.
 */
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestParams.TestSet
{
    [Route("/api/v2/projects/{ProjectId}/testsets/{Id}/params", "PUT",
        Summary = "Update a list of the parameters of the test set",
        Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Sets</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSets)]
    public class RequestTestSetParamsPut : IRequestDto, IReturn<ResponseTestParamsCollection>, IProjectSpecificDto, IIdentifiableDto
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test set", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId { get; set; }
		
        /// <summary>
        /// This is the same test set ID as in the GET request, and its description text is shared
        /// with that request.
        /// </summary>
        [ApiMember(Name="Id", DataType="int", Description="The ID of the test set you need to get", IsRequired=true, ParameterType="path")]
        public int Id { get; set; }

        /// <summary>
        /// The element type is the same as in the test params PUT, so both endpoints accept one
        /// parameter definition shape.
        /// </summary>
        [Description("The list of the parameters for the test set to update")]
        public TestParamsDefinitionDto[] TestParamsDefinition { get; set; }
    }
}
