/*
 * Describes the GET request that lists a test set's parameters. It mirrors TestParamsGetRequest in
 * shape and reply type. It differs in the route segment, the entity code and the descriptions.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestParams.TestSet
{
    /// <summary>
    /// Apart from the testsets route segment, the TestSet entity code here is what separates this
    /// request from the test version.
    /// </summary>
    [DataContract]
    [Api(Description = "TestSetParams service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/params", "GET",
        Summary = "Get a list of the parameters for set of tests",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetParamsGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<TestParamsResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the set of tests belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id is the test set's ID, and the reply lists that set's parameters.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id",
            Description = "The ID of the set of tests whose parameters you want to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }
    }
}
