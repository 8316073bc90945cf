/*
 * Reads the current user's error notification flag with GET on the path that
 * IsConnectorErrorNotificationsEnabledPostRequest writes to with POST. No parameters are sent,
 * because the user is the authenticated caller.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.NotificationSettings
{
    [DataContract]
    [Route("/integration/iserrornotificationsenabled", HttpMethods.Get,
        Summary = "Returns the status of the Error Notifications Enabled setting for the current user",
        Notes = "")]
    [Api]
    public class IsConnectorErrorNotificationsEnabledRequest : IRequestDto, 
        IReturn<IsConnectorErrorNotificationsEnabledResponse>
    {
    }
}
