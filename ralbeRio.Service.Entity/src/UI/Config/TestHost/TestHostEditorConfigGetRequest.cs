/*
 * GET request that returns the TestHost editor configuration as an EditorConfigResponse. It
 * carries the project from the path and an optional Id from the query, and its route notes require
 * an existing project and the Read privilege on TestHosts.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestHost
{
    /// <summary>
    /// TestHostEditorConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api("Config service")]
    [Route("/ui/projects/{ProjectId}/testhosts/editor/config", "GET", Summary = "Returns configurations for editor", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestHosts.")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        #region Members

        /// <summary>
        /// Always present, because it is part of the route path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query value that stays null when the query string lacks it.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name="Id", Description="Id", ParameterType="query")]
        public int? Id { get; set; }
        #endregion
    }
}
