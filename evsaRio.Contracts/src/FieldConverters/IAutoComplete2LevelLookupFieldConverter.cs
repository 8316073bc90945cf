namespace evsaRio.Contracts.FieldConverters
{
    /// <summary>
    /// Auto-complete lookup converter bound to its own lookup core.
    /// </summary>
    public interface IAutoComplete2LevelLookupFieldConverter : IAutoCompleteLookupFieldConverter
    {
    }
}
