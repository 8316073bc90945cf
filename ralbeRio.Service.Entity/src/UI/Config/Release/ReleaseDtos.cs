/*
 * Defines the request DTOs for release UI configuration under /ui/projects/{ProjectId}/releases.
 * It covers GETs for the fast-edit, listing and editor configuration and PATCHes for the listing
 * selectors panel and the editor column layout. Each class is tagged with the Release entity code
 * and takes ProjectId from the route path. Each one declares its response contract through
 * IReturn<T> or IReturnVoid, and the file holds no logic of its own.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config.Release
{
    #region FastEdit Config

    #region ReleaseFastEditConfigGetRequest

    /// <summary>
    /// Fast-edit configuration GET for releases. It is typed to return ListingConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/fastedit/config", "GET")]
    [EntityCodeSpecificRequest((int)EntityCode.Release)]
    public class ReleaseFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        /// <summary>
        /// Bound from the {ProjectId} path segment, and required by both the DataMember and
        /// ApiMember metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion ReleaseFastEditConfigGetRequest

    #endregion FastEdit Config
    #region Listing Config

    #region ReleaseConfigPatchRequest


    /// <summary>
    /// Listing configuration patch for releases. It shares the route path of
    /// ReleaseConfigGetRequest, and the HTTP verb alone picks between the two.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/listing/config", "PATCH")]
    [EntityCodeSpecificRequest((int)EntityCode.Release)]
    public class ReleaseConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so when the body omits this member it remains null instead of taking a default
        /// panel position.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public Nullable<SelectorsPanelPosition> SelectorsPanelPosition { get; set; }
    }

    #endregion ReleaseConfigPatchRequest

    #region Editor Commands

    #region ReleaseColumnLayoutPostRequest


    /// <summary>
    /// PATCH on the editor column layout, with no response body expected.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest((int)ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// A plain int, so a missing LayoutColumns arrives as 0. Its wire name is tied to the
        /// property name through nameof.
        /// </summary>
        [DataMember(Name = (nameof(LayoutColumns)))]
        public int LayoutColumns { get; set; }
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }

    #endregion ReleaseColumnLayoutPostRequest

    #endregion Editor Commands

    #region ReleaseConfigGetRequest

    /// <summary>
    /// Empty subclass of ListingConfigRequestBase. It contributes only the releases listing route,
    /// its documentation notes and the Release entity code.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/listing/config", "GET",
        Summary = "Returns a list of configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Releases.")]
    [EntityCodeSpecificRequest((int)EntityCode.Release)]
    public class ReleaseConfigGetRequest : ListingConfigRequestBase
    {
    }

    #endregion ReleaseConfigGetRequest

    #region ReleaseEditorConfigGetRequest

    /// <summary>
    /// Editor configuration GET for releases, typed to return EditorConfigResponse.
    /// </summary>
    [DataContract, Api(Description = "Config service")]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/editor/config", "GET",
      Summary = "Returns configurations for editor",
      Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Releases.")]
    [EntityCodeSpecificRequest((int)EntityCode.Release)]
    public class ReleaseEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional Id taken from the query string. It is null when the query does not supply it.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public Nullable<int> Id { get; set; }
    }
    #endregion ReleaseEditorConfigGetRequest

    #endregion Listing Config
}
