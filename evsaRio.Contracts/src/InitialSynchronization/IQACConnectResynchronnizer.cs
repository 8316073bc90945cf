namespace evsaRio.Contracts.InitialSynchronization
{
    /// <summary>
    /// Re-sends linked product entities of one type to the tracker (name spelled as its callers use it).
    /// </summary>
    public interface IQACConnectResynchronnizer<TEntity> : IConnectResynchronizer
    {
    }
}
