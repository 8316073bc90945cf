namespace ZALNETIA.Common.Contracts
{
    /// <summary>
    /// Redis implicitly takes the value 1.
    /// </summary>
    public enum CacheProviders
    {
        Memory = 0,
        Redis,
        // No cache client is registered
        NoCache
    }
}
