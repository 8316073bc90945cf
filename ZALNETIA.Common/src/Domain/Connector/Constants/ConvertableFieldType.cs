namespace ZALNETIA.Common.Domain.Connector.Constants
{
    /// <summary>
    /// Convertable field type standard.
    /// </summary>
    public enum ConvertableFieldType
    {
        /// <summary>
        /// Unknown value.
        /// </summary>
        Unknown,

        /// <summary>
        /// Field kinds the connector converts between the two systems; arrays have separate members
        /// from single values.
        /// </summary>
        String,

        Numeric,

        RichText,

        DateTime,

        DateTimeOffset,

        Lookup,

        UserInfo,

        StringArray,

        LookupArray,

        AutoCompleteLookup,

        AutoCompleteLookupArray,

        CheckBox,

        CascadeSelectList,

        EpicKey,
        // Type names the field mapping screens offer (sent as text)
        Text,
        Date,
        Hyperlink,
        Int,
        Long,
        Double,
        Time,
        YesNo,
        List,
        Label,
        CheckboxList,
        Decimal,
        Combobox,
        TextValue,
        ComboBoxForUsers
    }
}
