namespace ReportEngine.Entity.Enum
{
    public enum FieldType
    {
        String = 0,
        Integer = 1,
        Double = 2,
        Date = 3,
        /// <summary>
        /// With no explicit value, RichText is 4 and DetailField is 5, so adding members earlier
        /// would renumber them.
        /// </summary>
        RichText,
        DetailField,
        // The names the report layouts and data providers use for the same column kinds.
        Int = Integer,
        Numeric = Double,
        DateTime = Date,
        Html = RichText,
        TextArea = RichText,
    }
}
