namespace ReportEngine.Data.Contracts
{
    /// <summary>
    /// Picks the entity data provider registered for a form name (entity code); null when none is.
    /// </summary>
    public interface IEntityDataProviderSelector
    {
        IEntityDataProvider GetEntityDataProvider(string entityCode);
    }
}
