namespace evsaRio.Contracts.FieldsSynchronization
{
    /// <summary>
    /// Queues the mapped fields of linked product entities of one type.
    /// </summary>
    public interface IQACFieldsDataLoader<TEntity> : IFieldsDataLoader
    {
    }
}
