/*
 * Describes one report column: the property it reads, header text, Order, a Weight, its FieldType,
 * flags for child and linked-count fields, and a status code.
 */
using ReportEngine.Entity.Enum;

namespace ReportEngine.Entity
{
    public class ReportColumnInfo
    {
        public string PropertyName { get; set; }

        public string HeaderText { get; set; }

        public int Order { get; set; }

        public double Weight { get; set; }

        public FieldType ColumnType { get; set; }

        public bool IsChildField { get; set; }

        public bool IsNbrLinkedField { get; set; }

        public string StatusCode { get; set; }
    }
}
