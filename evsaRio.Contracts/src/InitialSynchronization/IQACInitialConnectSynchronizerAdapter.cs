namespace evsaRio.Contracts.InitialSynchronization
{
    /// <summary>
    /// Initial synchronization from the product side of a connect.
    /// </summary>
    public interface IQACInitialConnectSynchronizerAdapter : IInitialConnectSynchronizerAdapter
    {
    }
}
