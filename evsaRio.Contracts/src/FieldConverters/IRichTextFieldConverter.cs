namespace evsaRio.Contracts.FieldConverters
{
    /// <summary>
    /// Rich text converter; a string converter that also turns markup between the two sides.
    /// </summary>
    public interface IRichTextFieldConverter : IStringFieldConverter
    {
    }
}
