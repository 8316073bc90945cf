/*
 * Answers every dashboard request with a JSON string describing a failed or empty result. Each
 * public method ignores its arguments, builds one of the private response types with Success set
 * to false and any list members set to empty lists, and passes it to the shared serializer. The
 * constructor sets ServiceStack's JsConfig options before the serializer is created, so naming,
 * type info and date format follow those options in every result. All response roots implement
 * IResponse, so each carries a success flag.
 */
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorbevel.DashboardData
{
    [ComVisible(true)]
    public class DashboardDataProvider : IDashboardDataProvider
    {
        private readonly ITypeSerializer<object> _serializer;

        /// <summary>
        /// JsConfig is static, so these settings apply to every ServiceStack serialization in the
        /// process, not just this instance, and they are set again each time a provider is
        /// constructed.
        /// </summary>
        public DashboardDataProvider()
        {                        
            // Turns PascalCase property names into lowercase words joined by underscores; the
            // response classes capitalise only the first letter, so Tooltipformat is written as
            // tooltipformat and Totaldisplayrecords as totaldisplayrecords, with no underscores.
            JsConfig.EmitLowercaseUnderscoreNames = true;
            // Keeps ServiceStack from adding a type name field to each serialized object.
            JsConfig.ExcludeTypeInfo = true;
            // Writes any DateTime values in ISO 8601 form; none of the current response classes
            // has a date property.
            JsConfig.DateHandler = JsonDateHandler.ISO8601;
            this._serializer = new JsonSerializer<object>();
        }
        /// <summary>
        /// The dashboard, project, department, user, loadData and security arguments are not read;
        /// the result always serializes a Dashboard with an empty charts list and success false.
        /// </summary>
        public string GetDashboardDefinition(string dashboardName, int projId, int deptId, int userId, bool loadData = false, string securityInfo = null)
        {
            var response = new Dashboard
            {
                Charts = new List<Chart>(), Success = false
            };
            
            return _serializer.SerializeToString(response);            
        }

        /// <summary>
        /// Returns a Chart with only Success set, so its list, dictionary and nested data members
        /// stay null; the arguments, including folderId and filterId, are not used.
        /// </summary>
        public string GetChartDefinition(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, bool loadData = false, string securityInfo = null)
        {
            var response = new Chart
            {
                Success = false
            };
            
            return _serializer.SerializeToString(response);            

        }

        /// <summary>
        /// Same result as GetChartDefinition; this variant is keyed by chartId rather than
        /// pageItemId.
        /// </summary>
        public string GetChartPreview(int chartId, int projId, int deptId, int userId, string folderId, int filterId, bool loadData = false, string securityInfo = null)
        {            
            var response = new Chart
            {
                Success = false
            };

            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Serializes a ChartData with only Success false; Categories and Data are left null.
        /// </summary>
        public string GetChartData(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, string securityInfo = null)
        {
            var response = new ChartData
            {
                Success = false
            };
            return _serializer.SerializeToString(response);
        }

        public string GetChartPreviewData(int chartId, int projId, int deptId, int userId, string folderId, int filterId, string securityInfo = null)
        {
            var response = new ChartData
            {
                Success = false
            };

            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Data is an empty list rather than null, and Totalrecords, Totaldisplayrecords and Echo
        /// keep their default of zero, so the result reports no rows.
        /// </summary>
        public string GetDrillDownData(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null)
        {
            var response = new DrillDownData
            {
                Data = new List<Dictionary<string, object>>(), Success = false
            };

            return _serializer.SerializeToString(response);
        }

        public string GetDrillDownPreviewData(int chartId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null)
        {
            var response = new DrillDownData
            {
                Data = new List<Dictionary<string, object>>(),
                Success = false
            };

            return _serializer.SerializeToString(response);            
        }

        /// <summary>
        /// Returns a DrillDownDefinition with an empty Columns list; GetDrillDownPreview below
        /// builds the same result for a chartId.
        /// </summary>
        public string GetDrillDownDefinition(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null)
        {
            var response = new DrillDownDefinition
            {
                Columns = new List<DrillDownColumn>(),
                Success = false
            };

            return _serializer.SerializeToString(response);            
        }

        public string GetDrillDownPreview(int chartId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null)
        {
            var response = new DrillDownDefinition
            {
                Columns = new List<DrillDownColumn>(),
                Success = false
            };

            return _serializer.SerializeToString(response);            
        }

        /// <summary>
        /// Nothing is added; the result is the bare Response with success false.
        /// </summary>
        public string AddChartToDashboard(string dashboardname, int chartId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var response = new Response()
            {
                Success =  false
            };

            return _serializer.SerializeToString(response);
        }

        public string RemoveChartFromDashboard(string dashboardname, int pageItemId, int projId, int deptId, int userId)
        {
            var response = new Response()
            {
                Success = false
            };

            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// pageItems is typed object[] and is not read; no order is stored and the reply is an
        /// unsuccessful Response.
        /// </summary>
        public string SetOrderInDashboard(string dashboardname, object[] pageItems, int projId, int deptId, int userId)
        {
            var response = new Response()
            {
                Success = false
            };

            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Lists no charts: Charts is an empty list and success is false.
        /// </summary>
        public string GetCharts(int projId, int deptId, int userId, string securityInfo = null)
        {                      
            var response = new ChartsList
            {
                Charts = new List<ChartsListItem>(),
                Success = false
            };

            return _serializer.SerializeToString(response);           
        }

        /// <summary>
        /// Smallest response, used by the three dashboard edit methods, carrying only the success
        /// flag.
        /// </summary>
        private class Response : IResponse
        {
            public bool Success { get; set; }
        }

        private class Dashboard : IResponse
        {
            public List<Chart> Charts { get; set; }
            public bool Success { get; set; }
        }

        private class Chart : IResponse
        {
            public string Type { get; set; }
            public int Chartid { get; set; }
            public string Title { get; set; }
            public string Tooltipformat { get; set; }
            public string Ytitle { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public List<Selector> Selectors { get; set; }
            /// <summary>
            /// Nesting a ChartData lets one chart response carry its data alongside its definition.
            /// </summary>
            public ChartData Data { get; set; }
            public bool Hasdrilldown { get; set; }
            public Dictionary<string, string> Extendattributes { get; set; }
            public bool Success { get; set; }
        }

        private class ChartData : IResponse
        {
            public List<string> Categories { get; set; }
            /// <summary>
            /// Typed object, so any list or object can be assigned here, unlike the typed
            /// Categories list.
            /// </summary>
            public object Data { get; set; }
            public bool Success { get; set; }
            public string Subtitle { get; set; }
            public string Colors { get; set; }
        }

        /// <summary>
        /// The series, pie and selector shapes below are plain nested classes without IResponse, so
        /// none of them carries a success flag of its own.
        /// </summary>
        private class ChartDataItem
        {
            public string Name { get; set; }
            public List<decimal?> Data { get; set; }
        }

        private class PieChartData
        {
            public string Name { get; set; }
            public List<PieChartDataItem> Data { get; set; }
        }

        private class PieChartDataItem
        {
            public string Name { get; set; }
            /// <summary>
            /// Y is an int, so pie slice values hold whole numbers only.
            /// </summary>
            public int Y { get; set; }
        }

        private class Selector
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public List<SelectorValue> Values { get; set; }
        }

        private class SelectorValue
        {
            public string Value { get; set; }
            public string Caption { get; set; }
            public bool Selected { get; set; }
        }

        /// <summary>
        /// Two sets of string constants; the values here keep mixed case, while the ChartType
        /// values are all lowercase.
        /// </summary>
        private class GalleryItemTypes
        {
            public const string Pie2D = "Pie2D";
            public const string Pie3D = "Pie3D";
            public const string MSBar2D = "MSBar2D";
            public const string MSLine = "MSLine";
            public const string MSStackedColumn2D = "MSStackedColumn2D";
            public const string StackedColumn3D = "StackedColumn3D";
            public const string StackedBar2D = "StackedBar2D";
            public const string MSColumn3D = "MSColumn3D";
        }

        private class ChartType
        {
            public const string Pie = "pie";
            public const string Column = "column";
            public const string ColumnStacked = "columnstacked";
            public const string BarStacked = "barstacked";
            public const string Line = "line";
            public const string Bar = "bar";
            public const string Unknown = "unknown";
        }

        /// <summary>
        /// Data holds each row as a dictionary from string key to value, so rows need no fixed
        /// class.
        /// </summary>
        private class DrillDownData : IResponse
        {
            public int Totalrecords { get; set; }
            public int Totaldisplayrecords { get; set; }
            public int Echo { get; set; }
            public List<Dictionary<string, object>> Data { get; set; }
            public bool Success { get; set; }                       
        }

        private class DrillDownDefinition : IResponse
        {
            public List<DrillDownColumn> Columns { get; set; }
            public bool Success { get; set; }
        }

        private class DrillDownColumn
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public string Type { get; set; }
        }

        private class ChartsList : IResponse
        {
            public List<ChartsListItem> Charts { get; set; }
            public bool Success { get; set; }
        }

        private class ChartsListItem
        {
            public string Caption { get; set; }
            public string Name { get; set; }
            public string Group { get; set; }
            public int Id { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Shared by every response root so each serialized result has a success flag; the nested
        /// item classes do not implement it.
        /// </summary>
        private interface IResponse
        {
            bool Success { get; set; }
        }
    }
}
