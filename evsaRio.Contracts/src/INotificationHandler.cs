/*
 * Processes one ItemChangedResponse notification object through a single void call.
 */
using zenteRix.Models;

namespace evsaRio.Contracts
{
    public interface INotificationHandler
    {
        void ProcessNotification(ItemChangedResponse notificationObj);
    }
}
