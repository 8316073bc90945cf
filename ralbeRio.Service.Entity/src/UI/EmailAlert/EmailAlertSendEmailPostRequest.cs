/*
 * Carries a project-wide POST to /ui/projects/{ProjectId}/emailalerts/sendemail with a
 * CurrentProjectId and a State flag, and returns no body. Unlike the by-id variant, it names no
 * alert.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    [DataContract]
    [ApiAttribute(Description = "Email Alert Service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/sendemail", "POST")]
    public class EmailAlertSendEmailPostRequest: IRequestPost, IReturnVoid
    { 
        [ApiMember(Name="ProjectId", Description="The ID of the project to which the email alert belongs", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Read from the body; as a plain int it becomes 0 when omitted.
        /// </summary>
        [DataMember(Name = "CurrentProjectId")]
        [Description("CurrentProjectId")]
        public int CurrentProjectId { get; set; }
        /// <summary>
        /// Defaults to false when the body leaves it out.
        /// </summary>
        [DataMember(Name = "State")]
        [Description("State")]
        public bool State { get; set; }
    }
}
