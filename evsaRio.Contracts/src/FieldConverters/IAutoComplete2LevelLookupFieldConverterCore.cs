namespace evsaRio.Contracts.FieldConverters
{
    /// <summary>
    /// Lookup value matching for one shape of auto-complete values.
    /// </summary>
    public interface IAutoComplete2LevelLookupFieldConverterCore : IAutoCompleteLookupFieldConverterCore
    {
    }
}
