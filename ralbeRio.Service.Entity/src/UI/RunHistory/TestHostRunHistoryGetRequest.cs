/*
 * Carries the GET call for the test runs of one test host: Id comes from the path and is the
 * host's id, not a run id, and the result is a TestRunResponseCollection from the TestRun
 * namespace.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestRun;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RunHistory
{
    /// <summary>
    /// The EntityCodeSpecificRequestAttribute below tags the request with the TestHost entity code.
    /// </summary>
    [ApiAttribute(Description = "RunHistory service")]
    [Route("/ui/testhosts/{Id}/testruns", "GET", Summary = "Returns test runs for the specified test host", Notes = "The project with the specified ID must exist. The test host with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestHost)]
    [DataContract]
    public class TestHostRunHistoryGetRequest : IRequestById<int>, IReturn<TestRunResponseCollection>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test host", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }


    }
}
