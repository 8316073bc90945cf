/*
 * Carries a POST to /ui/projects/{ProjectId}/emailalerts/{Id}/sendemail that sends a State flag
 * for one alert and replies with EmailAlertSendEmailResponse. Both ids come from the path, while
 * CurrentProjectId and State come from the body.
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
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/{Id}/sendemail", "POST")]
    public class EmailAlertSendEmailByIdPostRequest : IRequestPost, IEntityIdSpecificDto<int>, IReturn<EmailAlertSendEmailResponse>
    { 
        /// <summary>
        /// Bound from the literal {Id} segment, so the route text and this property name must
        /// match.
        /// </summary>
        [ApiMember(Name="Id", Description="The ID of the email alert to update", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
        [ApiMember(Name="ProjectId", Description="The ID of the project to which the email alert belongs", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "CurrentProjectId")]
        [Description("CurrentProjectId")]
        public int CurrentProjectId { get; set; }
        /// <summary>
        /// Deserialises as false when the body leaves it out.
        /// </summary>
        [DataMember(Name = "State")]
        [Description("State")]
        public bool State { get; set; }
    }
}
