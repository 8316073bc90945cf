/*
 * Declares one GET request contract per entity kind, each asking for the list of search fields to
 * show in a combobox and each answered with a ComboboxResponse. All follow one shape: a route
 * under /ui ending in searchfields/combobox, an EntityCodeSpecificRequestAttribute naming the
 * entity, and, where the route carries ids, int properties whose names match the route
 * placeholders so the values are bound from the URL. The person and project requests take no input
 * at all, and the list request is the only one that needs two ids. The types hold no logic, so
 * adding an entity means copying one block and changing its route, entity code and notes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Search
{
    #region GET

    /// <summary>
    /// Has no members and does not implement IProjectSpecificDto, so nothing in the request ties it
    /// to a project.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/persons/searchfields/combobox", "GET", Summary = "Returns a list of fields")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Person)]
    public class DeptPersonSearchFieldGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
    }
    #endregion

    #region GET

    /// <summary>
    /// Empty like the person request; the route sits directly under /ui/projects with no id
    /// placeholder to bind.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Projects.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Project)]
    public class ProjectSearchFieldGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
    }
    #endregion

    #region GET

    /// <summary>
    /// Scoped to one project through the route and through IProjectSpecificDto, and tagged with the
    /// ListManager entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/ListManager/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for ListManager.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ListManager)]
    public class ListManagerSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment; IsRequired marks it mandatory in the data
        /// contract.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GET

    /// <summary>
    /// Both {ProjectId} and {ListManagerId} must appear in the URL; the extra IListManagerIdDto
    /// interface goes with the second id.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Bound from the first path placeholder, {ProjectId}.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {ListManagerId} placeholder; as an int it cannot be null, so an unbound
        /// value shows as 0.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
    }
    #endregion

    #region GET

    /// <summary>
    /// The route segment projecttasks pairs with the ProjectTask entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for ProjectTasks.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GET

    /// <summary>
    /// The URL segment is bugs while the entity code is Defect; the two names differ, and changing
    /// one does not change the other.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/bugs/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    public class DefectSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GET

    /// <summary>
    /// Tagged with the plural entity code Releases, matching the releases route segment.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Releases.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Releases)]
    public class ReleaseSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GET

    /// <summary>
    /// The route segment functionalspecs pairs with the Requirement entity code, so the URL and the
    /// entity name do not match.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Requirements.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Requirement)]
    public class RequirementSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
    #region GET

    /// <summary>
    /// The testconfigurations segment pairs with the TestConfiguration entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Configurations.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region GET

    /// <summary>
    /// Tagged with the plural TestHosts entity code; its Notes state only the Read privilege
    /// requirement.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The authenticating user must have the Read privilege for Test Hosts.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
    public class TestHostSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
    #region GET

    /// <summary>
    /// The testruns segment pairs with the TestRun entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Runs.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
    #region GET

    /// <summary>
    /// The testschedules segment pairs with the TestSchedule entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Schedules.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSchedule)]
    public class TestScheduleSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
    #region GET

    /// <summary>
    /// Shares the Test entity code with TestGroupByFieldGetRequest, but its route ends in
    /// searchfields/combobox rather than groupfields and it replies with a ComboboxResponse.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
    #region GET

    /// <summary>
    /// The testsets segment pairs with the TestSet entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/searchfields/combobox", "GET",
        Summary = "Returns a list of fields",
        Notes =
            "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Sets.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetSearchFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion
}
