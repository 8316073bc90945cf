/*
 * Sets the current user's connector error notification flag with POST to
 * /integration/iserrornotificationsenabled. A GET on the same path reads the flag back, and this
 * request returns no body.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.NotificationSettings
{
    [DataContract]
    [Route("/integration/iserrornotificationsenabled", HttpMethods.Post,
        Summary = "Sets the status of the Error Notifications Enabled setting for the current user",
        Notes = "")]
    [Api]
    public class IsConnectorErrorNotificationsEnabledPostRequest : IRequestDto, IReturnVoid
    {
        [DataMember(Name = "Value", IsRequired = true)]
        [Description("Is Error Notifications Enabled setting for the current user")]
        public bool Value { get; set; }
    }
}
