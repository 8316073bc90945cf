/*
 * Returns the current user's error notification flag; Value mirrors the member of the same name in
 * the POST request that sets it.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.NotificationSettings
{
    [DataContract]
    [Api]
    public class IsConnectorErrorNotificationsEnabledResponse : IResponseDto
    {
        [DataMember(Name = "Value")]
        [Description("Is notification enabled")]
        public bool Value { get; set; }
    }
}
