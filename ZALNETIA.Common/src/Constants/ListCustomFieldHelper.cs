namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Names derived from a list custom field's number: the grid column name and the lookup
    /// (validation code) name.
    /// </summary>
    public static class ListCustomFieldHelper
    {
        /// <summary>
        /// The "Lists-{ListTypeCode}" part of a lookup name is cut to this many characters, so a
        /// lookup name with a field number up to 999 fits 30 characters. Lookup searches by list
        /// cut the entity code the same way.
        /// </summary>
        private const int LookupEntityPartMaxLength = 21;

        /// <summary>
        /// List grids name their columns after the column number, e.g. 7 gives "Field7".
        /// </summary>
        public static string GetFieldNameByNumber(int fieldNumber)
        {
            return $"Field{fieldNumber}";
        }

        /// <summary>
        /// Example: list type code BUGLIST and number 7 give "Lists-BUGLIST-Field7". The
        /// "Lists-" prefix marks a list lookup; custom fields use "{EntityCode}-Custom{Number}".
        /// </summary>
        public static string GetLookupName(string listTypeCode, int fieldNumber)
        {
            var entityPart = $"Lists-{listTypeCode}";
            if (entityPart.Length > LookupEntityPartMaxLength)
            {
                entityPart = entityPart.Substring(0, LookupEntityPartMaxLength);
            }

            return $"{entityPart}-{GetFieldNameByNumber(fieldNumber)}";
        }
    }
}
