/*
 * Lower-case string names for chart kinds, such as "pie" and "bar", plus an "unknown" fallback.
 */
namespace ZALNETIA.Common.Constants
{
    public class ChartType
    {
        public const string Pie = "pie";
        public const string Column = "column";
        /// <summary>
        /// The stacked forms join both words with no separator, so the value is "columnstacked" and
        /// not "column-stacked".
        /// </summary>
        public const string ColumnStacked = "columnstacked";
        public const string BarStacked = "barstacked";
        public const string Line = "line";
        public const string LineStacked = "linestacked";
        public const string Area = "area";
        public const string AreaStacked = "areastacked";
        public const string Bar = "bar";
        public const string Unknown = "unknown";
    }
}
