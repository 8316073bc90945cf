/*
 * Describes the PUT request that updates a test set's parameters. It takes the project ID and
 * test-set ID from the route and the parameter list from the body, and replies with the shared
 * TestParamsResponseCollection. It reuses TestParamsDto, so test and test-set parameter payloads
 * have the same structure.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestParams.TestSet
{
    [DataContract]
    [Api(Description = "TestSetParams service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/params", "PUT",
        Summary = "Update a list of the parameters for set of tests",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets."
        )]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetParamsPutRequest : IRequestDto, IReturn<TestParamsResponseCollection>, IProjectSpecificDto,
        IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the set of tests belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id",
            Description = "The ID of the set of tests whose parameters you want to update", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// This is the same TestParamsDto array as in the test version, and it may arrive null
        /// because nothing here marks it required.
        /// </summary>
        [DataMember(Name = "TestParams")]
        [Description("The list of the parameters for set of tests to update")]
        public TestParamsDto[] TestParams { get; set; }
    }
}
