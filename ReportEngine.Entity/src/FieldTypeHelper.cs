/*
 * Turns an integer field-type code from the shared FieldTypes constants into the FieldType used
 * for report columns.
 */
using ReportEngine.Entity.Enum;
using ZALNETIA.Common.Constants;

namespace ReportEngine.Entity
{
    public static class FieldTypeHelper
    {
        /// <summary>
        /// The int is cast straight to FieldTypes, so any value matching no listed case, even one
        /// outside that enum, yields String; useRte decides between RichText and String for
        /// text-like kinds.
        /// </summary>
        public static FieldType GetColumnTypeFromInt(int intFieldType, bool useRte) => (FieldTypes)intFieldType switch
        {
            FieldTypes.attachment => FieldType.String,
            FieldTypes.fulltext or FieldTypes.multiListBox or FieldTypes.richText => useRte ? FieldType.RichText : FieldType.String,
            FieldTypes.listBox => FieldType.Integer,
            FieldTypes.dateTime => FieldType.Date,
            FieldTypes.nbrLink => FieldType.Integer,
            FieldTypes.number => FieldType.Double,
            _ => FieldType.String,
        };
    }
}
