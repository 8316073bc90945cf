namespace evsaRio.Contracts.FieldConverters
{
    /// <summary>
    /// Converter of one field type; the factory resolves converters by these interfaces.
    /// </summary>
    public interface IDateTimeFieldConverter : IFieldConverter
    {
    }
}
