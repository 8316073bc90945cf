/*
 * Serves gallery items and the report data behind them. For each item name it picks the most
 * specific item for the configured app code and the given department and project. It also runs SQL
 * through the custom SQL repository and shapes each row into dictionaries, selector pairs, pie or
 * grouped chart tuples, a count or a column schema. Before drill-down SQL runs, ReplaceSqlTokens
 * fills placeholder tokens from the request context, the filter manager, formatted dates and
 * chart-behavior defaults, and PrepareDrilldownSql then fills the quoted category token. Row
 * readers take values by position, so the column order in each query decides what each value
 * means.
 */
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Domain;
using System.Globalization;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager
{
    public class GalleryItemManager : ManagerDecoratorBase<GalleryItem, int>, IGalleryItemManager
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider; 
		private readonly ICustomSQLRepository _customSqlRepository;
        private readonly IDateTokenConverter _dateTokenConverter;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IFilterManager _filterManager;

        public GalleryItemManager(IManagerContract<GalleryItem, int> baseManager,
            IGlobalSettingsProvider globalSettingsProvider,
            ICustomSQLRepository customSqlRepository,
			IDateTokenConverter dateTokenConverter,
            ILorbevelRequestContext requestContext,
            IFilterManager filterManager)
            : base(baseManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
			_customSqlRepository = customSqlRepository;
            _dateTokenConverter = dateTokenConverter;
            _requestContext = requestContext;
            _filterManager = filterManager;
        }

        protected override Expression<Func<GalleryItem, bool>> Filter
        {
            get { return null; }
        }

        /// <summary>
        /// An item qualifies when its AppCode is "ALL" or the configured code, ignoring case, and
        /// its DeptId and ProjectId are each 0 or equal to the arguments. For every name, the item
        /// with the highest CountPriority is kept. For example, with (ALL, dept 0, proj 0) at
        /// priority 0 and (app, dept 5, proj 0) at priority 3, the second is returned.
        /// </summary>
        public IEnumerable<GalleryItem> GetGalleryItemsByDeptIdAndProjId(int deptId, int projId, string galleryItemName = null)
        {

            var appCode = _globalSettingsProvider.AppCode;

            // Only a non-empty name narrows the query passed to GetCollection. The app, department
            // and project checks run in memory on whatever it returns.
            Expression<Func<GalleryItem, bool>> where = null;
            if (!string.IsNullOrEmpty(galleryItemName))
            {
                where = r => r.GalleryItemName == galleryItemName;
            }

            // OrderByDescending is a stable sort, so items with equal priority keep the order
            // GetCollection returned them in, and First takes the earliest. Each group has at
            // least one item, so First cannot fail.
            return GetCollection(where).Where(gi =>
                                {
                                    if (!(string.Equals(gi.AppCode, "ALL", StringComparison.CurrentCultureIgnoreCase) ||
                                            string.Equals(gi.AppCode, appCode, StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        return false;
                                    }

                                    if (!(gi.DeptId == 0 || gi.DeptId == deptId))
                                    {
                                        return false;
                                    }

                                    return gi.ProjectId == 0 || gi.ProjectId == projId;
                                }
                             ).GroupBy(gi => gi.GalleryItemName).Select(itemGroup =>
                                 itemGroup.OrderByDescending(((Func<GalleryItem, int>)CountPriority)).First()).ToList();
        }

        /// <summary>
        /// Blank SQL returns an empty list without calling the repository. Null or empty rows are
        /// dropped, and the rest are kept in callback order.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> GetDrillDownData(string drillDownSql, string connectionString = null)
        {
            var dic = new List<Dictionary<string, object>>();

            if (string.IsNullOrWhiteSpace(drillDownSql))
                return dic;
			
			_customSqlRepository.RunSqlAndDoActionForRows(drillDownSql, (row, columns) =>
			{
			    if (row != null && row.Any())
			        dic.Add(row);
			}, connectionString);

            return dic;
        }

        /// <summary>
        /// Substitutes every token first and then runs the result through the plain overload,
        /// passing the connection string along unchanged.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> GetDrillDownData(string drillDownSql, string entityCode, int? filterId, string paramValue, string dateBegin, string dateEnd, int? folderId, int? releaseId, int? configId, IReadOnlyDictionary<string, string> chartBehaviors, string selectedCategory, string connectionString = null)
        {
            var sqlReplaced = PrepareDrilldownSql(drillDownSql, entityCode,
                filterId,
                paramValue,
                dateBegin,
                dateEnd,
                folderId,
                releaseId,
                configId,
                chartBehaviors,
                selectedCategory);
            return GetDrillDownData(sqlReplaced, connectionString);
        }

        public Dictionary<string, Type> GetDrillDownSchema(string drillDownSql, string connectionString = null)
        {
            var dic = new Dictionary<string, Type>();

            if (string.IsNullOrWhiteSpace(drillDownSql))
                return dic;

            // Only a "select" at the very start of the string, in any case, gets "TOP 1". SQL with
            // leading whitespace or another opening keyword runs unchanged.
            drillDownSql = Regex.Replace(drillDownSql, @"^select", "SELECT TOP 1", RegexOptions.IgnoreCase);

			// Each callback replaces dic with that row's column map, so the last row's columns are
			// returned. If the callback never runs, the empty dictionary is returned.
			_customSqlRepository.RunSqlAndDoActionForRows(drillDownSql, (row, columns) =>
			{
			    dic = columns;
			}, connectionString);

            return dic;
        }

        /// <summary>
        /// Starts at 0 and reads only the first column of each row. Each row that parses as an int
        /// overwrites the count, so the last parseable row wins. Empty or unparseable rows keep the
        /// previous value.
        /// </summary>
        public int GetExcludedCount(string excludedSql, string connectionString = null)
        {
            var excluded =  0;

            _customSqlRepository.RunSqlAndDoActionForRows(excludedSql, (row, columns) =>
            {
                if (row == null || !row.Any())
                    return;

                var countFetched = row.Values.ElementAt(0).ToString();

                int excludedFetched;
                if (Int32.TryParse(countFetched, out excludedFetched))
                    excluded = excludedFetched;

            }, connectionString);

            return excluded;
        }

        /// <summary>
        /// Columns are read as id, display text and an optional status. A row is kept when its id
        /// equals selectedId, when showInactive is set, or when it is active. Active means there is
        /// no third column or the third column is "Y", ignoring case. For example, the row (7,
        /// "Alpha", "N") is dropped unless selectedId is "7" or showInactive is true. A repeated id
        /// makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> GetSelectorValues(string dropDownSql, string selectedId = "", bool showInactive = false)
        {
            var dic = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(dropDownSql))
                return dic;
			
			_customSqlRepository.RunSqlAndDoActionForRows(dropDownSql, (row, columns) =>
			{
                if (row == null || !row.Any())
                    return;

                var idFetched = row.Values.ElementAt(0).ToString();
                var valueFetched = row.Values.ElementAt(1).ToString();
                var statusFetched = row.Values.Count <= 2 || String.Compare(row.Values.ElementAt(2).ToString(), "Y", StringComparison.InvariantCultureIgnoreCase) == 0;

                if (idFetched == selectedId || showInactive || statusFetched)
                    dic.Add(idFetched, valueFetched);
			}, null);

            return dic;
        }

        /// <summary>
        /// Column 0 is the slice label and column 1 its value. A value that does not parse as an
        /// int, such as "12.5", is stored as 0.
        /// </summary>
        public IEnumerable<Tuple<string, int>> GetPieChartData(string chartDataSql, string connectionString = null)
        {
            var ds = new List<Tuple<string, int>>();

            if (string.IsNullOrWhiteSpace(chartDataSql))
                return ds;
			
			_customSqlRepository.RunSqlAndDoActionForRows(chartDataSql, (row, columns) =>
			{
		        if (row == null || !row.Any())
		            return;

		        var datapointKey = row.Values.ElementAt(0).ToString();
		        int value;
		        if (!Int32.TryParse(row.Values.ElementAt(1).ToString(), out value))
		        {
		            value = 0;
		        }

                ds.Add(new Tuple<string, int>(datapointKey, value));
			}, connectionString);

            return ds;
        }

        /// <summary>
        /// Columns are the point key, the series key and the value. A value that does not parse as
        /// a decimal is stored as null rather than 0, so a missing point stays distinguishable from
        /// a zero.
        /// </summary>
        public IEnumerable<Tuple<string, string, decimal?>> GetChartData(string chartDataSql, string connectionString = null)
        {
            var ds = new List<Tuple<string, string, decimal?>>();

            if (string.IsNullOrWhiteSpace(chartDataSql))
                return ds;

            _customSqlRepository.RunSqlAndDoActionForRows(chartDataSql, (row, columns) =>
            {
                if (row == null || !row.Any())
                    return;

                var key = row.Values.ElementAt(0).ToString();
                var group_key = row.Values.ElementAt(1).ToString();
                decimal value;
                if (!decimal.TryParse(row.Values.ElementAt(2).ToString(), out value))
                {
                    ds.Add(new Tuple<string, string, decimal?>(key, group_key, null));
                }
                else
                {
                    ds.Add(new Tuple<string, string, decimal?>(key, group_key, value));
                }
                
            }, connectionString);

            return ds;
        }

        /// <summary>
        /// Gives 3 for a specific project, 2 for a specific department and 1 for an app code other
        /// than "All", for a range of 0 to 6. Project-only (3) ties with department plus app (2+1),
        /// and such ties fall back to source order.
        /// </summary>
        private int CountPriority(GalleryItem arg)
        {
            var priority = 0;
            if (arg.ProjectId != 0)
                priority += 3;
            if (arg.DeptId != 0)
                priority += 2;
            if (arg.AppCode.ToLower() != "All".ToLower())
                priority += 1;

            return priority;
        }

		/// <summary>
		/// Parseable dates are rewritten as MM/dd/yyyy with the invariant culture. Any other text
		/// goes to the date token converter relative to now, and a DateTime.MinValue result means
		/// the token was not recognized, which gives an empty string.
		/// </summary>
		private string FormatDate(string value)
        {
            DateTime parsedDate;
            if (DateTime.TryParse(value, out parsedDate))
                return parsedDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

            var dateToken = _dateTokenConverter.Convert(DateTime.Now, value, true, "");

            if (dateToken == DateTime.MinValue)
                return string.Empty;

            return dateToken.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// [FilterWhere] is replaced before the &amp; tokens, so &amp; tokens inside the returned
        /// filter string are substituted too. chartBehaviors is read whenever a date, ParamValue,
        /// FolderId, ReleaseId or ConfigId token is present, so it must not be null then.
        /// </summary>
        public string ReplaceSqlTokens(string sql, string entityCode, int? filterId, string paramValue, string dateBegin,
            string dateEnd, int? folderId, int? releaseId, int? configId, IReadOnlyDictionary<string, string> chartBehaviors)
        {
            var projectId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;

            if (sql.Contains("[ClosedStatus]"))
            {
                sql = sql.Replace("[ClosedStatus]", "Closed");
            }

            // Without a filter id the token becomes "1=1", which leaves the surrounding WHERE
            // clause valid.
            sql = sql.Contains("[FilterWhere]")
                       ? sql.Replace("[FilterWhere]", !filterId.HasValue ? "1=1" : _filterManager.GetFilterString(filterId.Value, entityCode,
                                                                                                          projectId, deptId, userId))
                       : sql;

            if (sql.Contains("&DateBegin"))
            {
                string defaultDateBegin = null;
                if (chartBehaviors.ContainsKey("DefaultDateBegin"))
                {
                    defaultDateBegin = chartBehaviors["DefaultDateBegin"];
                }

                // An explicit dateBegin wins over DefaultDateBegin, but only when it is not null.
                // An empty string skips the default and turns the token into an empty string.
                sql = sql.Replace("&DateBegin", !string.IsNullOrEmpty(dateBegin ?? defaultDateBegin) ? FormatDate(dateBegin ?? defaultDateBegin) : string.Empty);
            }

            if (sql.Contains("&DateEnd"))
            {
                string defaultDateEnd = null;
                if (chartBehaviors.ContainsKey("DefaultDateEnd"))
                {
                    defaultDateEnd = chartBehaviors["DefaultDateEnd"];
                }

                sql = sql.Replace("&DateEnd", !string.IsNullOrEmpty(dateEnd ?? defaultDateEnd) ? FormatDate(dateEnd ?? defaultDateEnd) : string.Empty);
            }

            if (sql.Contains("&ProjId"))
            {
                sql = sql.Replace("&ProjId", projectId.ToString());
            }

            if (sql.Contains("&ParamValue"))
            {
                const string defaultValue = "-1";
                string defaultParamValue = defaultValue;
                if (chartBehaviors.ContainsKey("DefaultParamValue"))
                {
                    defaultParamValue = chartBehaviors["DefaultParamValue"];
                }
                // A null paramValue falls back to DefaultParamValue or "-1", while an empty one
                // gives an empty string. Single quotes are doubled, so "a'b" becomes "a''b".
                var theParam = string.IsNullOrEmpty(paramValue ?? defaultParamValue) ? String.Empty : (paramValue ?? defaultParamValue).Replace("'", "''");

                sql = sql.Replace("&ParamValue", theParam);
            }
            if (sql.Contains("&FolderId"))
            {
                const string defaultValue = "-1";
                string defaultFolderId = defaultValue;
                if (chartBehaviors.ContainsKey("DefaultFolderId"))
                {
                    defaultFolderId = chartBehaviors["DefaultFolderId"];
                }

                // A behavior default is inserted exactly as configured, and the fallback is "-1".
                sql = sql.Replace("&FolderId", !folderId.HasValue ? defaultFolderId : folderId.ToString());
            }

            if (sql.Contains("&FilterId"))
            {
                // FilterId has no behavior default, so a missing id always becomes "-1".
                sql = sql.Replace("&FilterId", !filterId.HasValue ? "-1" : filterId.ToString());
            }

            if (sql.Contains("&ReleaseId"))
            {
                const string defaultValue = "-1";
                string defaultReleaseId = defaultValue;
                if (chartBehaviors.ContainsKey("DefaultReleaseId"))
                {
                    defaultReleaseId = chartBehaviors["DefaultReleaseId"];
                }

                sql = sql.Replace("&ReleaseId", !releaseId.HasValue ? defaultReleaseId : releaseId.ToString());
            }

            if (sql.Contains("&ConfigId"))
            {
                const string defaultValue = "-1";
                string defaultConfigId = defaultValue;
                if (chartBehaviors.ContainsKey("DefaultConfigId")) 
                {
                    defaultConfigId = chartBehaviors["DefaultConfigId"];
                }

                sql = sql.Replace("&ConfigId", !configId.HasValue ? defaultConfigId : configId.ToString());
            }

            if (sql.Contains("&DeptId"))
            {
                sql = sql.Replace("&DeptId", deptId.ToString());
            }

            if (sql.Contains("&UserId"))
            {
                sql = sql.Replace("&UserId", userId.ToString());
            }

            // A null entityCode leaves this null, and the concatenation below then yields two
            // quote characters, an empty SQL string.
            var escapedEntityCode = entityCode?.Replace("'", "''");

            // The quoted form is replaced first so that '&EntityCode' becomes 'X' rather than
            // ''X''.
            if (sql.Contains("'&EntityCode'"))
            {
                sql = sql.Replace("'&EntityCode'", "'" + escapedEntityCode + "'");
            }

            if (sql.Contains("&EntityCode"))
            {
                sql = sql.Replace("&EntityCode", "'" + escapedEntityCode + "'");
            }

            return sql;
        }

        private string PrepareDrilldownSql(string drillDownSQL, string entityCode, int? filterId, string paramValue, string dateBegin, string dateEnd, int? folderId, int? releaseId, int? configId, IReadOnlyDictionary<string, string> chartBehaviors, string selectedCategory)
        {
            var sqlReplaced = ReplaceSqlTokens(drillDownSQL, entityCode,
                filterId,
                paramValue,
                dateBegin,
                dateEnd,
                folderId,
                releaseId,
                configId,
                chartBehaviors);


            var category = selectedCategory ?? string.Empty;
            // Only the quoted '&Category' form is replaced, with quotes doubled. A bare &Category
            // is left in the SQL, and a null selection becomes an empty quoted string.
            if (sqlReplaced.Contains("'&Category'"))
            {
                var parameterToValue = category.Replace("'", "''");
                sqlReplaced = sqlReplaced.Replace("'&Category'", string.Format("'{0}'", parameterToValue));
            }

            return sqlReplaced;
        }
    }
}
