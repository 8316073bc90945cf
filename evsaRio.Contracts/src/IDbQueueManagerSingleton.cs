using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio.Contracts
{
    /// <summary>
    /// The DB queue manager as one process-wide instance, shared by all queue listeners.
    /// </summary>
    public interface IDbQueueManagerSingleton : IDbQueueManager
    {
    }
}
