/*
 * GET request for the WorkHour editor configuration of a project, answered with an
 * EditorConfigResponse. Besides the ProjectId from the path and an optional Id from the query, it
 * takes an EntityCode string from the query.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.WorkHour
{
    /// <summary>
    /// WorkHourEditorConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api("Config service")]
    [Route("/ui/projects/{ProjectId}/workhours/editor/config", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    public class WorkHourEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        #region Members

        /// <summary>
        /// Required, and bound from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional, and null when it is not in the query.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name="Id", Description="Id", ParameterType="query")]
        public int? Id { get; set; }

        /// <summary>
        /// A plain string from the query, separate from the EntityCode constants used in the class
        /// attribute. It is null when omitted.
        /// </summary>
        [DataMember(Name = "EntityCode")]
        [ApiMember(Name = "EntityCode", Description = "The EntityCode to list work hours for", ParameterType = "query")]
        public string EntityCode { get; set; }
        #endregion
    }
}
