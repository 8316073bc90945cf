/*
 * Describes the PUT request that updates a test's parameter list. It shares its route with the GET
 * request and differs from it only by verb. The route supplies the project ID and test ID, the
 * body supplies the parameters as TestParamsDto items, and the reply is the same
 * TestParamsResponseCollection the GET request returns.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestParams.Test
{
    [DataContract]
    [Api(Description = "TestParams service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/params", "PUT", Summary = "Update a list of the parameters for test",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests."
        )]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestParamsPutRequest : IRequestDto, IReturn<TestParamsResponseCollection>, IProjectSpecificDto,
        IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test whose parameters you want to update",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// TestParams carries no ApiMember attribute, so it is not documented as a path or query
        /// value. Nothing here marks it required, so it may arrive null or empty.
        /// </summary>
        [DataMember(Name = "TestParams")]
        [Description("The list of the parameters for test to update")]
        public TestParamsDto[] TestParams { get; set; }
    }
}
