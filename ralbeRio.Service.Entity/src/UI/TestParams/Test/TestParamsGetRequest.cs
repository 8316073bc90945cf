/*
 * Describes the GET request that lists a test's parameters. The request is addressed by project ID
 * and test ID in the route and is answered with a TestParamsResponseCollection.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestParams.Test
{
    /// <summary>
    /// The EntityCodeSpecificRequest attribute tags this request with the Test entity code, the
    /// same tag the PUT request on this route carries.
    /// </summary>
    [DataContract]
    [Api(Description = "TestParams service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/params", "GET", Summary = "Get a list of the parameters for test",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests."
        )]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestParamsGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<TestParamsResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id is the test's ID, not a parameter's ID; the reply lists the parameters of that test.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test whose parameters you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
