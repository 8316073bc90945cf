/*
 * Describes a grid column that can back a field-based choice list. It holds the grid, project,
 * form and table it belongs to, its captions and name, its data type and width, and an optional
 * length.
 */
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// FieldForBasedChoice
    /// </summary>
    public class FieldForBasedChoice : Contracts.IEntity
    {
        public int GridId { get; set; }

        public int ProjId { get; set; }

        public string FormName { get; set; }

        public string FormCaption { get; set; }

        public string ColCaption { get; set; }

        public string ColName { get; set; }

        public string TableName { get; set; }

        public string IsFieldBasedChoiceList { get; set; }

        public string CustomFieldType { get; set; }

        public int ColDataType { get; set; }

        /// <summary>
        /// Nullable, so a column can be stored without a length.
        /// </summary>
        public int? FieldLength { get; set; }

        public int ColWidth { get; set; }
    }
}
