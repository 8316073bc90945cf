/*
 * Declares two ServiceStack GET request contracts for a project's test run configuration screen.
 * One asks for the releases linked to a test or test set. The other asks for the linked test
 * configurations and can also be narrowed by a release. ProjectId is bound from the URL path,
 * while the other ids come from the query string and stay null when left out.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRunConfiguration
{
    /// <summary>
    /// ServiceStack fills the {ProjectId} placeholder in the Route template into the property of
    /// the same name. IReturn&lt;ComboboxResponse&gt; lets typed ServiceStack clients deserialize
    /// the reply without naming the response type at the call site.
    /// </summary>
    [Api(Description = "TestRunConfiguration service")]
    [DataContract]
    [Route("/ui/projects/{ProjectId}/testrunconfig/releases", "GET", Summary = "Returns a list of linked releases", Notes = "The project with the specified ID must exist. The test or test set with the specified ID must exist. The authenticating user must have the Read privilege for Releases.")]
    public class TestRunConfigurationGetReleasesRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Under DataContractSerializer, IsRequired makes a payload without this member fail to
        /// deserialize. As a plain int, it would otherwise silently default to 0.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the release belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Nullable, so an omitted query value arrives as null instead of 0. Nothing in this class
        /// requires that TestId or TestSetId be given.
        /// </summary>
        [DataMember(Name = "TestId")]
        [ApiMember(Name = "TestId", ParameterType = "query", Description = "Id of the test with which the releases were linked")]
        public int? TestId { get; set; }
        [DataMember(Name = "TestSetId")]
        [ApiMember(Name = "TestSetId", ParameterType = "query", Description = "Id of the test set with which the releases were linked")]
        public int? TestSetId { get; set; }
    }

    [Api(Description = "TestRunConfiguration service")]
    [DataContract]
    [Route("/ui/projects/{ProjectId}/testrunconfig/testcofigurations", "GET", Summary = "Returns a list of linked test configuration", Notes = "The project with the specified ID must exist. The test or test set with the specified ID must exist. The authenticating user must have the Read privilege for Test configuration.")]
    public class TestRunConfigurationGetTestConfigRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunConfigurationTestConfigResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test configuration belongs to", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "TestId")]
        [ApiMember(Name = "TestId", ParameterType = "query", Description = "Id of the test with which the test configurations were linked")]
        public int? TestId { get; set; }

        [DataMember(Name = "TestSetId")]
        [ApiMember(Name = "TestSetId", ParameterType = "query", Description = "Id of the test set with which the test configurations were linked")]
        public int? TestSetId { get; set; }

        /// <summary>
        /// This filter is absent from the releases request, so configurations can be limited to one
        /// release, for example ?TestId=5&amp;ReleaseId=2 under the project path.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", ParameterType = "query", Description = "Id of the release")]
        public int? ReleaseId { get; set; }
    }
}
