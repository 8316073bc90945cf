/*
 * GET request that returns the TestSet editor configuration as an EditorConfigResponse. ProjectId
 * comes from the path and an optional Id from the query, and the route notes require an existing
 * project and the Read privilege on TestSets.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestSet
{
    /// <summary>
    /// TestSetEditorConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api("Config service")]
    [Route("/ui/projects/{ProjectId}/testsets/editor/config", "GET", Summary = "Returns configurations for editor", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        #region Members

        /// <summary>
        /// Required, and part of the route path, so it is always present.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query parameter that is null when absent.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name="Id", Description="Id", ParameterType="query")]
        public int? Id { get; set; }
        #endregion
    }
}
