using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Filter.TestConfiguration
{
    #region BaseClasses

    /// <summary>
    /// Class TestConfigurationFilterPatchRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/filters/{Id}", "PATCH", Summary = "Updates the filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurationFilterPatchRequest : BaseFilterPatchRequest, IProjectSpecificDto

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
    /// Class TestConfigurationFilterPostRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/filters", "POST", Summary = "Creates a new filter", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurationFilterPostRequest : BaseFilterPostRequest, IProjectSpecificDto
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

    #region DeleteFilter

    /// <summary>
    /// Class TestConfigurationFilterDeleteRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/filters/{Id}", "DELETE", Summary = "Deletes a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurationFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    #endregion

    #region GetFilter

    /// <summary>
    /// Class TestConfigurationFilterGetByIdRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/filters/{Id}", "GET", Summary = "Returns a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurationFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FilterResponse>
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
    /// Class TestConfigurationFilterGetRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/filters", "GET", Summary = "Returns filter for test configurations", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurationFilterGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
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
    /// TestConfigurationFiltersComboboxGetRequest
    /// </summary>
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/filters/combobox", "GET", Summary = "Returns a list of filters of the test configuration", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    [DataContract]
    public class TestConfigurationFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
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
