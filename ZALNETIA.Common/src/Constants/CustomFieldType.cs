/*
 * Turns stored custom field type names into the captions shown to users. Two parallel lookups do
 * this work. FieldTypeHelper keys its captions by the FieldTypes enum and also accepts the enum
 * name as a string. CustomFieldTypes keys its captions by its own stored strings. In both, a value
 * with no caption comes back as given rather than failing.
 */
using System.Collections.Generic;

namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// The enum-keyed caption lookup; the string overload parses the name and then uses the enum
    /// overload.
    /// </summary>
    public static class FieldTypeHelper
    {
        /// <summary>
        /// Gets caption for given FieldType.
        /// </summary>
        /// <param name="fieldTypeName">Given FieldType.</param>
        /// <returns>Caption description for given FieldType.</returns>
        public static string GetFieldTypeCaption(string fieldTypeName)
        {
            FieldTypes fTypes;
            // This overload of Enum.TryParse is case-sensitive, so "textbox" fails and is returned
            // unchanged. Numeric text such as "3" parses as the enum value 3 and continues to the
            // table.
            if (!System.Enum.TryParse(fieldTypeName, out fTypes))
            {
                // Unparsable names, including null, are returned as they came in.
                return fieldTypeName;
            }

            return GetFieldTypeCaption(fTypes);
        }

        /// <summary>
        /// Gets caption for given FieldType.
        /// </summary>
        /// <param name="fieldType">Given FieldType.</param>
        /// <returns>Caption description for given FieldType.</returns>
        public static string GetFieldTypeCaption(FieldTypes fieldType)
        {
            // Members missing from the table fall through to their enum name. A numeric value with
            // no member, such as 3 from the string "3" when no member has it, comes back as "3".
            if (_fieldTypes.ContainsKey(fieldType))
            {
                return _fieldTypes[fieldType];
            }

            return fieldType.ToString();
        }

        /// <summary>
        /// Gets all FieldTypes.
        /// </summary>
        /// <returns>Dictionary of Field Types.</returns>
        public static Dictionary<FieldTypes, string> GetFieldTypes()
        {
            // Returns the live static dictionary, not a copy, so changes a caller makes to it
            // alter captions for every later call.
            return _fieldTypes;
        }

        /// <summary>
        /// Eighteen FieldTypes members have captions; ComboBoxDateTime reads "Date/Time" and
        /// TextBoxDate reads "Date".
        /// </summary>
        private static Dictionary<FieldTypes, string> _fieldTypes = new Dictionary<FieldTypes, string>
            {
                { FieldTypes.TextBox, "Text" },
                { FieldTypes.PercentageWithDecimals, "Percentage (With Decimals)" },
                { FieldTypes.PercentageNoDecimals, "Percentage (No Decimals)" },
                { FieldTypes.NumericWithDecimals, "Numeric (With Decimals)" },
                { FieldTypes.NumericNoDecimals, "Numeric (No Decimals)" },
                { FieldTypes.Hyperlink , "Hyperlink" },
                { FieldTypes.ComboBoxDateTime, "Date/Time" },
                { FieldTypes.TextBoxDate, "Date" },
                { FieldTypes.MoneyWithCents, "Currency (With Decimals)" },
                { FieldTypes.Money, "Currency (No Decimals)" },
                { FieldTypes.ComboBoxMultiSelect, "Choice List (Multiselect)" },
                { FieldTypes.ComboBox, "Choice List (List of Values)"},
                { FieldTypes.ComboBoxUsersAll, "Choice List (List of all Users)" },
                { FieldTypes.ComboBoxUsersProjMembers, "Choice List (List of all Project Users)" },
                { FieldTypes.ComboBoxFieldLookUp, "Choice List (Based on Another Field)" },
                { FieldTypes.CheckBox, "Check Box" },
                { FieldTypes.ComboBoxSQLLookUpSub, "Choice List (List with Sublist based on SQL)" },
                { FieldTypes.ComboBoxSQLLookUp, "Choice List (Based on SQL)" },
            };
    }

    /// <summary>
    /// String-keyed version of the same caption lookup. The constants hold the values as stored,
    /// such as "Look Up", and the table turns them into captions, such as "Choice List (List of
    /// Values)".
    /// </summary>
    public static class CustomFieldTypes
    {
        public const string Text = "Text";
        public const string Ssn = "SSN";
        public const string Phone = "Phone";
        public const string Numeric = "Numeric";
        public const string Date = "Date";
        public const string Multiselect = "Multiselect";
        public const string ListOfValues = "Look Up";
        public const string ListOfAllUsers = "Users-All Users";
        public const string ListOfProjectUsers = "Users-Project Members";
        public const string BasedOnAnotherField = "Field Look Up";
        public const string CheckBox = "Yes / No";
        public const string SublistBasedOnSql = "SQL Look Up Sub";
        public const string BasedOnSql = "SQL Look Up";

        /// <summary>
        /// Gets caption for given FieldType.
        /// </summary>
        /// <param name="fieldTypeName">Given FieldType.</param>
        /// <returns>Caption description for given FieldType.</returns>
        public static string GetFieldTypeCaption(string fieldTypeName)
        {
            // Uses the dictionary's default comparer, so matching is ordinal and case-sensitive:
            // "look up" finds no caption and is returned unchanged. A null name throws
            // ArgumentNullException from ContainsKey, unlike the enum helper, which returns null.
            if (_fieldTypes.ContainsKey(fieldTypeName))
            {
                return _fieldTypes[fieldTypeName];
            }

            return fieldTypeName;
        }

        /// <summary>
        /// Gets all FieldTypes.
        /// </summary>
        /// <returns>Dictionary of Field Types.</returns>
        public static Dictionary<string, string> GetFieldTypes()
        {
            // Like the enum helper, this hands out the shared dictionary itself.
            return _fieldTypes;
        }

        /// <summary>
        /// Ssn, Phone, Numeric and Date map to themselves, so their caption is their stored value,
        /// for example "SSN". The choice-list captions match the enum helper's wording.
        /// </summary>
        private static Dictionary<string, string> _fieldTypes = new Dictionary<string, string>
            {
                { Text, "Text" },
                { Ssn, Ssn },
                { Phone, Phone },
                { Numeric, Numeric },
                { Date, Date },
                { Multiselect, "Choice List (Multiselect)" },
                { ListOfValues, "Choice List (List of Values)"},
                { ListOfAllUsers, "Choice List (List of all Users)" },
                { ListOfProjectUsers, "Choice List (List of all Project Users)" },
                { BasedOnAnotherField, "Choice List (Based on Another Field)" },
                { CheckBox, "Check Box" },
                { SublistBasedOnSql, "Choice List (List with Sublist based on SQL)" },
                { BasedOnSql, "Choice List (Based on SQL)" },
            };
    }
}
