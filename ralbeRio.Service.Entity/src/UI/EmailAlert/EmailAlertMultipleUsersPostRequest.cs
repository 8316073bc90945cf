/*
 * Carries the POST to /ui/projects/{ProjectId}/emailalerts/multipleusers that writes per-user
 * states for one alert. It shares its path with the GET that reads them, and no body is returned.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/multipleusers", "POST")]
    public class EmailAlertMultipleUsersPostRequest: IRequestPost, IReturnVoid
    { 
        [ApiMember(Name="ProjectId", Description="The ID of the project to which the email alert belongs", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Sent in the body here, not in the query string as on the GET.
        /// </summary>
        [DataMember(Name = "CurrentProjectId")]
        [Description("CurrentProjectId")]
        public int CurrentProjectId { get; set; }
        [DataMember(Name = "AlertId")]
        [Description("AlertId")]
        public int AlertId { get; set; }
        /// <summary>
        /// One entry per user to set, where only UserId and State travel; an absent array
        /// deserialises as null.
        /// </summary>
        [DataMember(Name="Items")]
        [Description("Items")]
        public EmailAlertMultipleUsersItem[] Items { get; set; }
    }
}
