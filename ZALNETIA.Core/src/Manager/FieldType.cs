using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Field kinds the filter SQL builder tells apart. The values are the stored FieldTypes numbers
    /// (Metadata.IntFieldType), so a grid column compares equal to the kind it is stored as.
    /// TwoColumnDropDownSQLLookUpSub has no stored type of its own and matches no grid column.
    /// </summary>
    public enum FieldType
    {
        Boolean = FieldTypes.CheckBox,
        ComboBox = FieldTypes.ComboBox,
        DateTime = FieldTypes.ComboBoxDateTime,
        Text = FieldTypes.TextBox,
        Memo = FieldTypes.TextBoxMultiLine,
        RTF = FieldTypes.TextBoxMultiLineLarge,
        Numeric = FieldTypes.TextBoxNumeric,
        EmailAddress = FieldTypes.HyperlinkField,
        Date = FieldTypes.TextBoxDate,
        Currency = FieldTypes.Money,
        Decimal = FieldTypes.NumericWithDecimals,
        WebAddress = FieldTypes.Hyperlink,
        DropDownSQLLookUp = FieldTypes.ComboBoxSQLLookUp,
        DropDownSQLLookUpSub = FieldTypes.ComboBoxSQLLookUpSub,
        TwoColumnDropDownSQLLookUpSub = -2
    }
}
