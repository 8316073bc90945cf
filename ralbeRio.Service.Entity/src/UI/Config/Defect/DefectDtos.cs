/*
 * Defines the request DTOs for the defect UI configuration endpoints, all under
 * /ui/projects/{ProjectId}/bugs: reading the fast-edit, listing and editor configuration, and
 * patching the listing selectors panel and the editor column layout. Each class holds only routing
 * and contract metadata plus the values bound from the path, query or body. Every class is tagged
 * with the Defect entity code and carries ProjectId from the route. The IReturn or IReturnVoid
 * marker tells ServiceStack typed clients which response type to expect.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config.Defect
{
    #region FastEdit Config

    #region DefectFastEditConfigGetRequest

    /// <summary>
    /// GET for the defect fast-edit configuration. The IReturn marker names ListingConfigResponse
    /// as the typed response, so client calls deserialize into that type.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/bugs/fastedit/config", "GET")]
    [EntityCodeSpecificRequest((int)EntityCode.Defect)]
    public class DefectFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} route segment and marked required in both the data contract
        /// and the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion DefectFastEditConfigGetRequest

    #endregion FastEdit Config

    #region Editor Commands

    #region DefectColumnLayoutPostRequest


    /// <summary>
    /// Bound to the PATCH verb. IReturnVoid means a typed client expects no response body.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/bugs/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest((int)ZALNETIA.Common.Constants.EntityCode.Defect)]
    public class DefectColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// A non-nullable int, so a body that omits LayoutColumns binds as 0 rather than null. The
        /// wire name comes from nameof, so renaming the property also changes the JSON key.
        /// </summary>
        [DataMember(Name = (nameof(LayoutColumns)))]
        public int LayoutColumns { get; set; }
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }

    #endregion DefectColumnLayoutPostRequest

    #endregion Editor Commands

    #region Listing Config

    #region DefectConfigPatchRequest


    /// <summary>
    /// Partial update of the defect listing configuration. It implements IConfigPatchRequest in the
    /// same way as the listing patch requests of the other entities.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/bugs/listing/config", "PATCH")]
    [EntityCodeSpecificRequest((int)EntityCode.Defect)]
    public class DefectConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a body without this member leaves it null, which can be told apart from
        /// every SelectorsPanelPosition value.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public Nullable<SelectorsPanelPosition> SelectorsPanelPosition { get; set; }
    }

    #endregion DefectConfigPatchRequest

    #region DefectConfigGetRequest

    /// <summary>
    /// Adds no members; its fields come from ListingConfigRequestBase. This subclass only supplies
    /// the bugs listing route, the Read-privilege notes and the Defect entity code.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/bugs/listing/config", "GET",
        Summary = "Returns a list of configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequest((int)EntityCode.Defect)]
    public class DefectConfigGetRequest : ListingConfigRequestBase
    {
    }

    #endregion DefectConfigGetRequest

    #region DefectEditorConfigGetRequest

    /// <summary>
    /// Editor configuration for defects, served on the same bugs prefix with an editor segment and
    /// typed to return EditorConfigResponse.
    /// </summary>
    [DataContract, Api(Description = "Config service")]
    [RouteAttribute("/ui/projects/{ProjectId}/bugs/editor/config", "GET",
      Summary = "Returns configurations for editor",
      Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequest((int)EntityCode.Defect)]
    public class DefectEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query parameter. It stays null when the query string carries no Id.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public Nullable<int> Id { get; set; }
    }
    #endregion DefectEditorConfigGetRequest

    #endregion Listing Config
}
