/*
 * Defines the request DTOs for requirement UI configuration. The routes use the functionalspecs
 * path segment rather than the entity name, while the entity code tag is Requirement. The file
 * offers fast-edit, listing and editor config GETs and PATCH requests for the listing selectors
 * panel and the editor column layout. Each class takes ProjectId from the route and declares its
 * response through IReturn<T> or IReturnVoid. None of these classes has any behavior.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config.Requirement
{
    #region FastEdit Config

    #region RequirementFastEditConfigGetRequest

    /// <summary>
    /// Fast-edit configuration GET at the functionalspecs path. Its typed response is
    /// ListingConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/functionalspecs/fastedit/config", "GET")]
    [EntityCodeSpecificRequest((int)EntityCode.Requirement)]
    public class RequirementFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        /// <summary>
        /// Comes from the {ProjectId} route segment and is flagged required in both the
        /// serialization and API documentation attributes.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion RequirementFastEditConfigGetRequest

    #endregion FastEdit Config
    #region Listing Config

    #region RequirementConfigPatchRequest


    /// <summary>
    /// PATCH for the requirement listing configuration on the same path as the listing GET. The
    /// verb alone separates the two.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/functionalspecs/listing/config", "PATCH")]
    [EntityCodeSpecificRequest((int)EntityCode.Requirement)]
    public class RequirementConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Left null when the body does not include it, which a non-nullable enum could not
        /// express.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public Nullable<SelectorsPanelPosition> SelectorsPanelPosition { get; set; }
    }

    #endregion RequirementConfigPatchRequest

    #region Editor Commands

    #region RequirementColumnLayoutPostRequest


    /// <summary>
    /// Column layout update on the functionalspecs editor route, sent as PATCH and returning no
    /// body.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/functionalspecs/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest((int)ZALNETIA.Common.Constants.EntityCode.Requirement)]
    public class RequirementColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Non-nullable, so an absent value deserializes to 0. Renaming the property renames the
        /// serialized member as well, because the name comes from nameof.
        /// </summary>
        [DataMember(Name = (nameof(LayoutColumns)))]
        public int LayoutColumns { get; set; }
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }

    #endregion RequirementColumnLayoutPostRequest

    #endregion Editor Commands

    #region RequirementConfigGetRequest

    /// <summary>
    /// Carries no fields of its own. Everything it binds comes from ListingConfigRequestBase, and
    /// it adds only the route, the privilege notes and the Requirement entity code.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/functionalspecs/listing/config", "GET",
        Summary = "Returns a list of configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Requirements.")]
    [EntityCodeSpecificRequest((int)EntityCode.Requirement)]
    public class RequirementConfigGetRequest : ListingConfigRequestBase
    {
    }

    #endregion RequirementConfigGetRequest

    #region RequirementEditorConfigGetRequest

    /// <summary>
    /// Editor configuration GET for requirements, returning EditorConfigResponse.
    /// </summary>
    [DataContract, Api(Description = "Config service")]
    [RouteAttribute("/ui/projects/{ProjectId}/functionalspecs/editor/config", "GET",
      Summary = "Returns configurations for editor",
      Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Requirements.")]
    [EntityCodeSpecificRequest((int)EntityCode.Requirement)]
    public class RequirementEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        /// <summary>
        /// Path-bound project identifier, marked required in both attribute sets.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query value. A request without Id in the query string leaves it null.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public Nullable<int> Id { get; set; }
    }
    #endregion RequirementEditorConfigGetRequest

    #endregion Listing Config
}
