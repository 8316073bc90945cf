namespace evsaRio.Contracts.DataProviderAdapters
{
    /// <summary>
    /// Applies queued changes to the product side.
    /// </summary>
    public interface IQACDataProviderAdapter : IDataProviderAdapter
    {
    }
}
