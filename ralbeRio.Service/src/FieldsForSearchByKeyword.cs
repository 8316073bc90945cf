/*
 * Lists the field types that keyword search may look in, as the strings produced by ToString on 21
 * FieldTypes members. These cover text and rich text, choice, database and reference fields, grid
 * cell types, percentage and link fields. The list is a single static instance shared by every
 * caller and built when the class is first used.
 */
using ZALNETIA.Common.Constants;
using System.Collections.Generic;

namespace ralbeRio.Service
{
    /// <summary>
    /// fields to include in search by keyword func
    /// </summary>
    public static class FieldsForSearchByKeyword
    {
        /// <summary>
        /// Entries are plain strings, so a lookup has to use the same ToString form of a field
        /// type.
        /// </summary>
        public static List<string> AllowedFieldTypes = new List<string>()
        {
            FieldTypes.Text.ToString(),
            FieldTypes.Textarea.ToString(),
            FieldTypes.RichText.ToString(),
            FieldTypes.RichTextArea.ToString(),
            FieldTypes.MultiChoice.ToString(),
            FieldTypes.LabelValue.ToString(),
            FieldTypes.Database.ToString(),
            FieldTypes.MultiReference.ToString(),
            FieldTypes.MultiCategorisation.ToString(),
            FieldTypes.GridText.ToString(),
            FieldTypes.GridBool.ToString(),
            FieldTypes.GridLink.ToString(),
            FieldTypes.GridLookup.ToString(),
            FieldTypes.GridRichText.ToString(),
            FieldTypes.GridDate.ToString(),
            FieldTypes.GridNumber.ToString(),
            FieldTypes.GridFloat.ToString(),
            FieldTypes.GridUser.ToString(),
            FieldTypes.BugZillaLink.ToString(),
            FieldTypes.Percentage.ToString(),
            FieldTypes.RequirementLink.ToString()
        };
    }
}
