/*
 * Result of a report run: filter, release and project header text, column descriptions, data rows,
 * and an error flag with its message.
 */
using System.Collections.Generic;

namespace ReportEngine.Entity
{
    public class ReportData
    {
        public string FilterName { get; set; }

        public string Releases { get; set; }

        public string ProjectName { get; set; }

        public List<ReportColumnInfo> ColumnInfos { get; set; }

        public List<ReportDataItem> DataList { get; set; }

        public bool HasErrors { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// The date format travels with the data as a plain string, not applied to any value here.
        /// </summary>
        public string DateTimeFormat { get; set; }
    }
}
