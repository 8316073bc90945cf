namespace evsaRio.Contracts.FieldsSynchronization
{
    /// <summary>
    /// Queues the mapped fields of linked tracker issues.
    /// </summary>
    public interface IJiraFieldsDataLoader : IFieldsDataLoader
    {
    }
}
