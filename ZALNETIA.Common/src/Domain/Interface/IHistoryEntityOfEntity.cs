namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// History row of the entity type TEntity; FKId holds the Id of that entity.
    /// </summary>
    public interface IHistoryEntity<TEntity> : IHistoryEntity
    {
    }
}
