/*
 * Controls queue listeners all together (start, stop, pause) or for one connect. Adding a listener
 * is synchronous, while removing or pausing one returns a Task.
 */
using System.Threading.Tasks;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.Queue
{
    public interface IQueueListenersController
    {
        void StartAllListeners();
        void StopAllListeners();
        void PauseAllListeners();
        void AddListener(Connect connect);
        Task RemoveListener(Connect connect);
        Task PauseListener(Connect connect);
    }
}
