namespace evsaRio.Contracts.InitialSynchronization
{
    /// <summary>
    /// Initial synchronization from the tracker side of a connect.
    /// </summary>
    public interface IJiraInitialConnectSynchronizerAdapter : IInitialConnectSynchronizerAdapter
    {
    }
}
