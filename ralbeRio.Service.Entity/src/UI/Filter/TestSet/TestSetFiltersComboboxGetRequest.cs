namespace ralbeRio.Service.Entity.UI.Filter.TestSet
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// TestSets Filter combobox Get Request to Project
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testsets/filters/combobox", "GET", Summary = "Returns a list of filters of the test sets", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSets)]
    public class TestSetFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// ServiceStack needs this public parameterless constructor to create the request before it
        /// binds ProjectId from the path and Filter from the query. If another constructor is
        /// added, keep this one too, or requests to the combobox route will fail to bind.
        /// </summary>
        public TestSetFiltersComboboxGetRequest()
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
