namespace ralbeRio.Service.Entity.UI.Filter.Test
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Tests Filter combobox Get Request to Project
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/tests/filters/combobox", "GET", Summary = "Returns a list of filters of the test", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.Tests)]
    public class TestFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// The explicit empty constructor keeps a public parameterless constructor, which
        /// ServiceStack needs to create the request before filling ProjectId from the path and
        /// Filter from the query string. Leave it in place if another constructor is ever added, or
        /// binding this route would fail.
        /// </summary>
        public TestFiltersComboboxGetRequest()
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
