/*
 * Holds plain data shapes for a report service: listings of saved reports, a single report
 * definition with its fields, sort order and linked items, option lists for projects, filters,
 * fields and releases, save and delete results, and a paged, filtered error-log request and
 * response. No type here has behaviour, and none calls another. They only nest, for example
 * ReportDataResponse wrapping a ReportDataItem. Every response type shares the Success and Msg
 * pair through the private IResponse interface.
 */
using System;
using System.Collections.Generic;

namespace Lorbevel.ReportData.Entity
{
    /// <summary>
    /// The outer class holds no state and only groups the nested types, so callers name them as
    /// JsonClasses.ReportItem and so on.
    /// </summary>
    public class JsonClasses
    {
        public JsonClasses() { }

        /// <summary>
        /// Recordstotal and Recordsfiltered are independent integers, and nothing here ties either
        /// of them to the number of entries in Data.
        /// </summary>
        public class ReportsListResult : IResponse
        {
            public int Recordstotal { get; set; }
            public int Recordsfiltered { get; set; }
            public List<ReportItem> Data { get; set; }
            public bool Success { get; set; }
            public string Msg { get; set; }
        }
        public class ReportItem
        {
            public int Reportid { get; set; }
            public string Reportname { get; set; }
            public string Type { get; set; }
            public int Projid { get; set; }
            public string Projname { get; set; }
            public int Releaseid { get; set; }
            public string Releasename { get; set; }
            public int Filterid { get; set; }
            /// <summary>
            /// Kept as a string, so whatever date text is supplied passes through unparsed and
            /// unvalidated.
            /// </summary>
            public string Datelastrun { get; set; }
        }
        public class ReportDataResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public ReportDataItem Data { get; set; }
        }
        public class ReportDataItem
        {
            public int Reportid { get; set; }
            public string Name { get; set; }
            public string Entitycode { get; set; }
            public int Filter { get; set; }
            public List<ReportDataField> Fields { get; set; }
            public List<ReportDataSortby> Sortby { get; set; }
            public int Release { get; set; }
            public int Project { get; set; }
            /// <summary>
            /// Allowedlinkeditems holds Value and Caption pairs, while Selectedlinkeditems holds
            /// bare strings, and no code here checks the selected entries against the allowed ones.
            /// </summary>
            public List<ReportDataLinkedItem> Allowedlinkeditems { get; set; }
            public List<string> Selectedlinkeditems { get; set; }
        }
        public class ReportDataLinkedItem
        {
            public string Value { get; set; }
            public string Caption { get; set; }
        }
        public class ReportDataField
        {
            public string Value { get; set; }
            public string Caption { get; set; }
        }
        /// <summary>
        /// Each entry pairs one value with a boolean flag, so a list of these keeps the sort keys
        /// in list order.
        /// </summary>
        public class ReportDataSortby
        {
            public string Value { get; set; }
            public bool Desc { get; set; }
        }

        public class ReportProjectsResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public List<ReportDataValuesItem> Projects { get; set; }
        }
        /// <summary>
        /// All three lists share the same Value and Caption item type, so one kind of option entry
        /// serves filters, fields and releases.
        /// </summary>
        public class ReportFieldsValuesResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public List<ReportDataValuesItem> Filters { get; set; }
            public List<ReportDataValuesItem> Fields { get; set; }
            public List<ReportDataValuesItem> Releases { get; set; }
        }
        public class ReportDataValuesItem
        {
            public string Value { get; set; }
            public string Caption { get; set; }
        }


        /// <summary>
        /// Unlike ReportDataSortby, the direction here is a free string rather than a boolean.
        /// </summary>
        public class CrViewItemSorting
        {
            public string FieldName { get; set; }
            public string Sorting { get; set; }
        }

        public class SaveReportResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public int Id { get; set; }
        }
        public class DeleteReportResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
        }

        public class GetErrorLogRequest
        {
            public List<ErrorLogOrderbyItem> Order { get; set; }
            /// <summary>
            /// Start and Length are nullable, so a request that omits them stays distinguishable
            /// from one that asks for offset 0 or length 0.
            /// </summary>
            public int? Start { get; set; }
            public int? Length { get; set; }
            public ErrorLogFiltering Filtering { get; set; }
        }
        public class ErrorLogFiltering
        {
            public FilteringDateItem Date { get; set; }
            /// <summary>
            /// Projectid filter.
            /// </summary>
            public int Projectid { get; set; }

            /// <summary>
            /// Userid filter.
            /// </summary>
            public int Userid { get; set; }

            /// <summary>
            /// Severity filter.
            /// </summary>
            public string Severitycode { get; set; }
        }
        /// <summary>
        /// Both bounds are strings with no parsing or ordering check here, so an end date earlier
        /// than the start date is carried as given.
        /// </summary>
        public class FilteringDateItem
        {
            /// <summary>
            /// Filter start date
            /// </summary>
            public string Startdate { get; set; }
            /// <summary>
            /// Filter end date
            /// </summary>
            public string Enddate { get; set; }
        }
        public class ErrorLogOrderbyItem
        {
            public string Dir { get; set; }
            public string Column { get; set; }
        }
        public class ErrorLogResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public string Reportname { get; set; }
            /// <summary>
            /// An unassigned Reportdate holds default(DateTime), which is DateTime.MinValue, rather
            /// than null.
            /// </summary>
            public DateTime Reportdate { get; set; }
            /// <summary>
            /// Order and Filtering reuse the request's own types, and IEnumerable accepts the
            /// request's List directly, so a response can echo them back unchanged.
            /// </summary>
            public IEnumerable<ErrorLogOrderbyItem> Order { get; set; }
            public IEnumerable<ErrorLogItem> Data { get; set; }
            public ErrorLogFiltering Filtering { get; set; }
            public int Recordstotal { get; set; }
            public int Recordsfiltered { get; set; }
        }
        public class ErrorLogItem
        {
            public int Userid { get; set; }
            public string Appcode { get; set; }
            public int Projectid { get; set; }
            public string Severitycode { get; set; }
            public string Errorsource { get; set; }
            public int Errornumber { get; set; }
            public string Description { get; set; }
            public DateTime Datecreated { get; set; }
            public string Username { get; set; }
            public string Version { get; set; }
            public string Projectname { get; set; }
        }


        /// <summary>
        /// Being private and nested, this interface can be named only inside JsonClasses, so
        /// outside code cannot treat the response types through it.
        /// </summary>
        private interface IResponse
        {
            Boolean Success { get; set; }
            String Msg { get; set; }
        }
    }

}
