namespace ralbeRio.Service.Entity.UI.Filter.TestRun
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// TestRuns Filter combobox Get Request to Project
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testruns/filters/combobox", "GET", Summary = "Returns a list of filters of the test run", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// A public parameterless constructor must remain so ServiceStack can instantiate the
        /// request and bind ProjectId from the path and the optional Filter from the query. Adding
        /// any other constructor without keeping this one would stop the combobox route from
        /// binding.
        /// </summary>
        public TestRunFiltersComboboxGetRequest()
        {
        }

        /// <summary>
        /// Gets or sets the project id for the comboboxes
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the contents of the GET Query string parameter Filter.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
