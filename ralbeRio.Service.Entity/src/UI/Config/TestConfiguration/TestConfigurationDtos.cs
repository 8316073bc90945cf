/*
 * Defines the UI configuration requests for test configurations under
 * /ui/projects/{ProjectId}/testconfigurations: the editor column layout PATCH, the listing config
 * PATCH and GET, and the editor config GET. The file also holds the listing patch request for test
 * sets, which routes to testsets and carries the TestSet entity code. Each class exposes ProjectId
 * from the route and declares its response through IReturn<T> or IReturnVoid. The classes hold
 * data only.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config.TestConfiguration
{
    #region Editor Commands

    #region TestConfigurationColumnLayoutPostRequest


    /// <summary>
    /// PATCH on the test configuration editor column layout, expecting no response body.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testconfigurations/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest((int)ZALNETIA.Common.Constants.EntityCode.TestConfiguration)]
    public class TestConfigurationColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// A plain int, so a body without LayoutColumns binds as 0. The serialized name follows the
        /// property through nameof.
        /// </summary>
        [DataMember(Name = (nameof(LayoutColumns)))]
        public int LayoutColumns { get; set; }
        /// <summary>
        /// Taken from the {ProjectId} route segment, and required by both attribute sets.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }

    #endregion TestConfigurationColumnLayoutPostRequest

    #endregion Editor Commands

    #region Listing Config

    #region TestConfigurationConfigPatchRequest


    /// <summary>
    /// EntityCodeSpecificRequestAttribute names the same attribute as EntityCodeSpecificRequest,
    /// because C# lets the Attribute suffix be dropped. The test configuration tag is therefore
    /// applied in the same way as on the other classes.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testconfigurations/listing/config", "PATCH")]
    [EntityCodeSpecificRequestAttribute((int)EntityCode.TestConfiguration)]
    public class TestConfigurationConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a patch body that leaves this member out keeps it null.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public Nullable<SelectorsPanelPosition> SelectorsPanelPosition { get; set; }
    }

    #endregion TestConfigurationConfigPatchRequest

    #region TestConfigurationConfigGetRequest

    /// <summary>
    /// Empty subclass of ListingConfigRequestBase. It supplies only the listing route, the
    /// Read-privilege notes and the TestConfiguration entity code.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testconfigurations/listing/config", "GET",
        Summary = "Returns a list of configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest((int)EntityCode.TestConfiguration)]
    public class TestConfigurationConfigGetRequest : ListingConfigRequestBase
    {
    }

    #endregion TestConfigurationConfigGetRequest

    #region TestConfigurationEditorConfigGetRequest

    /// <summary>
    /// Editor configuration GET for test configurations, typed to return EditorConfigResponse.
    /// </summary>
    [DataContract, Api(Description = "Config service")]
    [RouteAttribute("/ui/projects/{ProjectId}/testconfigurations/editor/config", "GET",
      Summary = "Returns configurations for editor",
      Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest((int)EntityCode.TestConfiguration)]
    public class TestConfigurationEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query parameter, null when the query string has no Id.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public Nullable<int> Id { get; set; }
    }
    #endregion TestConfigurationEditorConfigGetRequest

    #region TestSetConfigPatchRequest


    /// <summary>
    /// Listing config patch for test sets, declared in this file but routed to the testsets path
    /// and tagged with EntityCode.TestSet instead of TestConfiguration.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testsets/listing/config", "PATCH")]
    [EntityCodeSpecificRequest((int)EntityCode.TestSet)]
    public class TestSetConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Unlike the other patch requests in these files, this member also carries ApiMember
        /// metadata that documents it as a body parameter. It stays null when the body omits it.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        [ApiMember(Name = "SelectorsPanelPosition", ParameterType = "body")]
        public Nullable<SelectorsPanelPosition> SelectorsPanelPosition { get; set; }
    }

    #endregion TestSetConfigPatchRequest

    #endregion Listing Config

}
