namespace evsaRio.Contracts.InitialSynchronization
{
    /// <summary>
    /// Initial synchronization of product entities of one type.
    /// </summary>
    public interface IQacInitialConnectSynchronizer<TEntity> : IInitialConnectSynchronizer
    {
    }
}
