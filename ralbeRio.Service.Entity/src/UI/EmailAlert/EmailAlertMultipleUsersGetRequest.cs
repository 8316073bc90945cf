/*
 * Defines the GET that reads per-user settings for one alert, together with its reply.
 * EmailAlertMultipleUsersGetRequest takes the project from the path, and CurrentProjectId and
 * AlertId from the query string. The reply, EmailAlertsMultipleUsersResponseCollection, holds
 * paging metadata and one EmailAlertMultipleUsersResponseItem per user. The POST on the same path
 * sends the edited states back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/multipleusers", "GET")]
    public class EmailAlertMultipleUsersGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EmailAlertsMultipleUsersResponseCollection>
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project to which the email alert belongs", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// A plain int, unlike the nullable one on the list request, so an omitted query value
        /// arrives as 0.
        /// </summary>
        [ApiMember(
            Name = "CurrentProjectId",
            Description = "Id of the project the email alert applies to",
            ParameterType = "query")]
        [DataMember(Name = "CurrentProjectId")]
        public int CurrentProjectId { get; set; }
        
        /// <summary>
        /// Also a plain int query value, so a missing AlertId arrives as 0 rather than null.
        /// </summary>
        [ApiMember(
            Name = "AlertId",
            Description = "Id of the project the email alert applies to",
            ParameterType = "query")]
        [DataMember(Name = "AlertId")]
        public int AlertId { get; set; }
    }

    /// <summary>
    /// Same metadata-plus-Results shape as the alert list, but each result is a per-user row.
    /// </summary>
    [DataContract]
    [Api]
    public class EmailAlertsMultipleUsersResponseCollection : IResponseDto
    {
        /// <summary>
        /// Contains pagination and sort data
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// An array of email alerts
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of email alerts")]
        public List<EmailAlertMultipleUsersResponseItem> Results { get; set; }
    }
}
