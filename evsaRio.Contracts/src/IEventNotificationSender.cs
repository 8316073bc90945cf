/*
 * Sends a synchronization error notification, built from a ConnectDbLog entry, to administrators.
 */
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts
{
    public interface IEventNotificationSender
    {
        void SendSynchronizationErrorNotificationToAdministrators(ConnectDbLog connectDbLog);
    }
}
