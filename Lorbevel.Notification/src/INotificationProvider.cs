/*
 * Contract for a plain and a sequential notification call, both taking the same six arguments.
 */
namespace Lorbevel.Notification
{
    public interface INotificationProvider
    {
        void Notify(int projId, string entityCode, int id, string eventType, string senderToken, string actionId);
        void NotifySequential(int projId, string entityCode, int id, string eventType, string senderToken, string actionId);
    }
}
