namespace evsaRio.Contracts
{
    /// <summary>
    /// Product data provider of one entity type, resolved by the entity type of a queued item.
    /// </summary>
    public interface IQACEntityDataProvider<TEntity> : IQACEntityDataProvider
    {
    }
}
