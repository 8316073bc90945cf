/*
 * String names for chart selector kinds; Unknown is lower case, unlike the other three.
 */
namespace ZALNETIA.Common.Constants
{
    public class ChartSelectorType
    {
        public const string CheckBox = "CheckBox";
        public const string ComboBox = "ComboBox";
        public const string TextBoxDate = "TextBoxDate";
        public const string Unknown = "unknown";
    }
}
