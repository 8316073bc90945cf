/*
 * Input parameters for building a report: form and report type, projects, release, filter, user
 * and department, requested fields, sort entries and linked entity kinds.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;

namespace ReportEngine.Entity
{
    /// <summary>
    /// One sort entry pairing a field name with a Sorting value, both plain strings.
    /// </summary>
    public class SortingListItem
    {
        public string FieldName { get; set; }

        public string Sorting { get; set; }
    }

    public class ReportRequest
    {
        public string FormName { get; set; }

        public string ReportType { get; set; }

        /// <summary>
        /// Holds several project ids, while ProjectId further down holds a single one; both can be
        /// set on the same request.
        /// </summary>
        public List<int> ProjectIds { get; set; }

        public int ReleaseId { get; set; }

        public int FilterId { get; set; }

        public int UserId { get; set; }

        public List<SortingListItem> Sorting { get; set; }

        public List<string> Fields { get; set; }

        /// <summary>
        /// Linked kinds are given as EntityCode values from the shared constants.
        /// </summary>
        public List<EntityCode> LinkedItems { get; set; }

        public int DeptId { get; set; }

        public double UserTimeShift { get; set; }

        /// <summary>
        /// Boolean switches for status fields and for release or test-run ad hoc reports.
        /// </summary>
        public bool WithStatusFields { get; set; }

        public bool ReleaseAdHocReport { get; set; }

        public bool TestRunAdHocReport { get; set; }

        public int ProjectId { get; set; }
    }
}
