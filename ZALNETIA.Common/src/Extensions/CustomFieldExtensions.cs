/*
 * Maps a grid field type name to the label of its custom-field category by parsing the string into
 * a FieldTypes value. Both a failed parse and any type not listed fall back to Text.
 */
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Common.Extensions
{
	public static class CustomFieldExtensions
	{
		public static string GetCustomFieldType(this string gridFieldTypeStr)
		{
			// An unparseable string returns Text at once, the same result as the default branch.
			if (!FieldTypes.TryParse(gridFieldTypeStr, out FieldTypes gridFieldType))
			{
				return "Text";
			}

			// Six numeric, money and percentage kinds share Numeric, and the two date kinds share
			// Date, while the date-time combo stays separate. Each combo variant keeps its own
			// label, so ComboBoxSQLLookUpSub gives "SQL Look Up Sub".
			switch (gridFieldType)
			{
				case FieldTypes.NumericNoDecimals:
				case FieldTypes.NumericWithDecimals:
				case FieldTypes.Money:
				case FieldTypes.MoneyWithCents:
				case FieldTypes.PercentageNoDecimals:
				case FieldTypes.PercentageWithDecimals:
					return "Numeric";
				case FieldTypes.TextBoxDate:
				case FieldTypes.ComboBoxDate:
					return "Date";
				case FieldTypes.ComboBoxDateTime:
					return "DateTime";
				case FieldTypes.TextBox:
				case FieldTypes.TextBoxMultiLine:
				case FieldTypes.TextBoxMultiLineLarge:
					return "Text";
				case FieldTypes.CheckBox:
					return "Yes / No";
				case FieldTypes.ComboBox:
					return "Look Up";
				case FieldTypes.ComboBoxMultiSelect:
					return "Multiselect";
				case FieldTypes.ComboBoxUsersAll:
					return "Users-All Users";
				case FieldTypes.ComboBoxUsersProjMembers:
					return "Users-Project Members";
				case FieldTypes.ComboBoxFieldLookUp:
					return "Field Look Up";
				case FieldTypes.ComboBoxSQLLookUp:
					return "SQL Look Up";
				case FieldTypes.ComboBoxSQLLookUpSub:
					return "SQL Look Up Sub";
				default:
					return "Text";
			}
		}
	}
}
