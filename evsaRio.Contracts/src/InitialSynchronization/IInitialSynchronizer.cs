using System.Threading.Tasks;

namespace evsaRio.Contracts.InitialSynchronization
{
    /// <summary>
    /// Runs the initial synchronization of all active connects in the background.
    /// </summary>
    public interface IInitialSynchronizer
    {
        Task Start(bool syncUpdated);
        void Stop();
        bool IsRunning();
    }
}
