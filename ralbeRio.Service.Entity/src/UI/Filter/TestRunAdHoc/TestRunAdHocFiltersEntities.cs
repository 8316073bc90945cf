using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Filter.TestRunAdHoc
{
    #region BaseClasses

    /// <summary>
    /// Class TestRunAdHocFilterPatchRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testrunsadhoc/filters/{Id}", "PATCH", Summary = "Updates the filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunAdHocFilterPatchRequest : BaseFilterPatchRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Class TestRunAdHocFilterPostRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testrunsadhoc/filters", "POST", Summary = "Creates a new filter", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunAdHocFilterPostRequest : BaseFilterPostRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GetFilter

    /// <summary>
    /// Class TestRunAdHocFilterGetByIdRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testrunsadhoc/filters/{Id}", "GET", Summary = "Returns a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunAdHocFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FilterResponse>
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Class TestRunAdHocFilterGetRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testrunsadhoc/filters", "GET", Summary = "Returns filter for test runs", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunAdHocFilterGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GetComboboxRequest
    /// <summary>
    /// TestRunAdHocFiltersComboboxGetRequest
    /// </summary>
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testrunsadhoc/filters/combobox", "GET", Summary = "Returns a list of filters of the test run", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    [DataContract]
    public class TestRunAdHocFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

    }
    #endregion
}
