/*
 * Describes one custom field for test runs as plain data: its column name, number, caption, types,
 * size and whether it is required.
 */
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
    public class TestRunCustomFieldDefinition : IEntity
    {
        public string ColName { get; set; }
        public int Number { get; set; }
        public string Caption { get; set; }
        public string FieldType { get; set; }
        public string CustomFieldType { get; set; }
        public int FieldSize { get; set; }
        public bool IsRequired { get; set; }
    }
}
