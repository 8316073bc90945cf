/*
 * GET request for the TestSchedule editor configuration, answered with an EditorConfigResponse.
 * Besides the required project from the path it accepts an optional Id in the query, and its route
 * notes require an existing project and the Read privilege on TestSchedules.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestSchedule
{
    /// <summary>
    /// TestScheduleEditorConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api("Config service")]
    [Route("/ui/projects/{ProjectId}/testschedules/editor/config", "GET", Summary = "Returns configurations for editor", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        #region Members

        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional, and null when the query string has no Id.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name="Id", Description="Id", ParameterType="query")]
        public int? Id { get; set; }
        #endregion
    }
}
