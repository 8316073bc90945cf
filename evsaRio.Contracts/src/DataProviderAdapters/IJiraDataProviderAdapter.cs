namespace evsaRio.Contracts.DataProviderAdapters
{
    /// <summary>
    /// Applies queued changes to the tracker side.
    /// </summary>
    public interface IJiraDataProviderAdapter : IDataProviderAdapter
    {
    }
}
