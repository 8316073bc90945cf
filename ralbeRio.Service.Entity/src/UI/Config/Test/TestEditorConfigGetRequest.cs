/*
 * GET request for the Test editor configuration of one project, answered with an
 * EditorConfigResponse. The EntityCodeSpecificRequest attribute tags it with EntityCode.Test, and
 * the route notes require an existing project and the Read privilege on Tests.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.Test
{
    /// <summary>
    /// TestEditorConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api("Config service")]
    [Route("/ui/projects/{ProjectId}/tests/editor/config", "GET", Summary = "Returns configurations for editor", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        #region Members

        /// <summary>
        /// Bound from the path and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query parameter that stays null when the query string lacks it, unlike
        /// ProjectId, which is always present.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name="Id", Description="Id", ParameterType="query")]
        public int? Id { get; set; }
        #endregion
    }
}
