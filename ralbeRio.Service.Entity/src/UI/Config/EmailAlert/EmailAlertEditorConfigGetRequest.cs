/*
 * Declares the request DTO that ServiceStack binds to a GET on the email-alert editor config
 * route. ProjectId is filled from the path and Id from the query string. The IReturn marker types
 * the reply as EditorConfigResponse, and the entity-code attribute tags the request with the
 * EmailAlert code.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.EmailAlert
{
    /// <summary>
    /// Editor settings for email alerts; requires an existing project and Read privilege on
    /// EmailAlerts.
    /// </summary>
    [DataContract]
    [Api(Description = "Config service")]
    [Route("/ui/projects/{ProjectId}/emailalerts/editor/config", "GET",
       Summary = @"Returns configurations for editor",
       Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for EmailAlerts.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.EmailAlert)]
    public class EmailAlertEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        /// <summary>
        /// Bound from the {ProjectId} route segment, so any request matching this route carries it.
        /// The DataMember and ApiMember names must keep matching that placeholder for the value to
        /// land here.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query value; null when absent.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
