/*
 * Starts listening for all projects or for one project id, and stops listening.
 */
namespace evsaRio.Contracts
{
    public interface INotificationListener
    {
        void StartListening();
        void StartListeningForProject(int projectId);
        void StopListening();
    }
}
