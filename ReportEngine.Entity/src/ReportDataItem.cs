/*
 * One report row: the main Item as an untyped object, its child items, and its linked items.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace ReportEngine.Entity
{
    public class ReportDataItem
    {
        public object Item { get; set; }

        public List<object> ChildItems { get; set; }

        public List<IReportLinkedItem> LinkedItems { get; set; }

        /// <summary>
        /// ExpandoObject members are added at run time, so readers reach them through dynamic or
        /// IDictionary&lt;string, object&gt;.
        /// </summary>
        public ExpandoObject TimeInStatusItems { get; set; }

        public ExpandoObject NbrLinkedItems { get; set; }
    }
}
