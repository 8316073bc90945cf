/*
 * Carries a POST to /ui/projects/{ProjectId}/emailalerts/disregardmyupdates that sends one
 * boolean, State, for the project; it returns no body.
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
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/disregardmyupdates", "POST")]
    public class EmailAlertDisregardMyUpdatesPostRequest: IRequestPost, IReturnVoid
    { 
        [ApiMember(Name="ProjectId", Description="The ID of the project to which the email alert belongs", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Sent in the body, not the route; an absent value deserialises as false.
        /// </summary>
        [DataMember(Name = "State")]
        [Description("State")]
        public bool State { get; set; }
    }
}
