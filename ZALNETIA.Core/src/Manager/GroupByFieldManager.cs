using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Holds only readonly collaborators assigned once in the constructor, so the instance keeps no
    /// per-call state; project, department, entity code, list type and time offsets are read from
    /// the request context at each call, so the same instance gives different results for different
    /// requests.
    /// </summary>
    public class GroupByFieldManager : IGroupByFieldManager
    {
        /// <summary>
        /// Source of the project id, department id, entity code, list type code, allowed projects
        /// and both time offsets used across the class; values are only read from it here, never
        /// written.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IMetadataManager _metadataManager;
        private readonly IPreferenceManager _preferenceManager;
        /// <summary>
        /// Used only at the end of RefreshGrouping, to save metadata rows whose AllowGrouping flag
        /// differs from the stored one.
        /// </summary>
        private readonly IGridManager _gridManager;
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Runs every hand-built SQL string in this class and calls back once per row with the
        /// row's column-to-value pairs and the columns' CLR types; both the distinct-count refresh
        /// and the value queries go through it.
        /// </summary>
        private readonly ICustomSQLRepository _customSqlRepository;
        /// <summary>
        /// Used in two ways: IsGroupingTable asks whether any quick form names a table, and
        /// RefreshGrouping finds the quick form whose FormName equals the entity name to get its
        /// table, list type code and default where clause.
        /// </summary>
        private readonly IQuickFormRepository _quickFormRepository;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        /// <summary>
        /// Turns phrases such as "BEGINNING OF THIS MONTH" or "7 DAY FROM NOW" into dates relative
        /// to the date passed in; every relative date bucket is derived from it.
        /// </summary>
        private readonly IDateTokenConverter _dateTokenConverter;
        /// <summary>
        /// Creates the per-entity manager that turns a LambdaExpression into SQL where text and
        /// supplies the entity's business-logic filter.
        /// </summary>
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        /// <summary>
        /// Loads the list definition for a list id; needed only when the entity is Lists, to learn
        /// its list type code and how its data is separated.
        /// </summary>
        private readonly IListManagerEntityManager _listManagerEntityManager;

        #region Constructor

        /// <summary>
        /// Stores each dependency as given; none of them is called here, so the constructor does no
        /// work beyond assignment.
        /// </summary>
        public GroupByFieldManager(ILorbevelRequestContext lorbevelRequestContext,
            IMetadataManager metadataManager,
            IPreferenceManager preferenceManager,
            IGridManager gridManager,
            ISecurityProvider securityProvider,
            ICustomSQLRepository customSqlRepository,
            IQuickFormRepository quickFormRepository,
            IGlobalSettingsProvider globalSettingsProvider,
            IDateTokenConverter dateTokenConverter,
            IDynamicManagerFactory dynamicManagerFactory,
            IListManagerEntityManager listManagerEntityManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _metadataManager = metadataManager;
            _securityProvider = securityProvider;
            _customSqlRepository = customSqlRepository;
            _quickFormRepository = quickFormRepository;
            _globalSettingsProvider = globalSettingsProvider;
            _preferenceManager = preferenceManager;
            _gridManager = gridManager;
            _dateTokenConverter = dateTokenConverter;
            _dynamicManagerFactory = dynamicManagerFactory;
            _listManagerEntityManager = listManagerEntityManager;
        }

        #endregion

        /// <summary>
        /// Takes project and entity from the request context rather than from parameters, refreshes
        /// the flags if they are stale, then filters and sorts; the list returned is built anew on
        /// each call, so callers may change it freely.
        /// </summary>
        public List<Metadata> GetFieldsForGrouping()
        {
            int projId = _lorbevelRequestContext.ProjId;
            EntityCode entityCode = _lorbevelRequestContext.EntityCode;

            // Runs first so the AllowGrouping flags read below have been refreshed within the last
            // 24 hours.
            CheckGrouping(entityCode, projId);

            // Fields whose names start with "NbrLinked" are never offered for grouping, even when
            // flagged as allowed.
            List<Metadata> groupingFields = _metadataManager.GetProjectFields(entityCode, projId).Where(x => x.AllowGrouping && !x.Name.StartsWith("NbrLinked")).ToList();

            // For Bugs, Steps and ExpectedResult are dropped even when their flag is on; RemoveAll
            // acts on the local filtered list only, so stored metadata keeps its flags.
            if (entityCode == EntityCode.Bugs)
            {
                groupingFields.RemoveAll(x => x.Name == "Steps" || x.Name == "ExpectedResult");
            }

            // Sorted by Caption with the default string comparer, so the order shown does not
            // depend on the order metadata is returned in.
            return groupingFields.OrderBy(x => x.Caption).ToList();
        }

        /// <summary>
        /// Works like GetFieldsForGrouping but over list metadata, and applies neither the
        /// "NbrLinked" rule nor the Bugs exclusions; the list id reaches RefreshGrouping only when
        /// the request's entity code is Lists, otherwise the refresh covers the entity's project
        /// fields.
        /// </summary>
        public List<Metadata> GetFieldsForGroupingForList(int listManagerId)
        {
            int projId = _lorbevelRequestContext.ProjId;
            EntityCode entityCode = _lorbevelRequestContext.EntityCode;

            CheckGrouping(entityCode, projId, listManagerId);

            // AllowGrouping here reflects any refresh CheckGrouping has just saved, because the
            // fields are fetched after that call returns.
            return _metadataManager.GetProjectFieldsForList(projId, listManagerId).Where(x => x.AllowGrouping).ToList().OrderBy(x => x.Caption).ToList();
        }

        /// <summary>
        /// gets grouping values for filter
        /// </summary>
        /// <returns></returns>
        public Dictionary<object, object> GetValuesForGrouping(int projectId,
            EntityCode entityCode,
            string tableName,
            string fieldName1, string fieldValue1,
            string fieldName2, string fieldValue2,
            string fieldName3, string fieldValue3,
            bool showInactive,
            LambdaExpression whereExpression)
        {
            // Metadata comes from the passed projectId and entityCode, but the SQL built later
            // takes project, department and entity from the request context; the metadata is used
            // only to decide per field whether it is a date, numeric, Logical or Yes/No.
            List<Metadata> metadata = _metadataManager.GetProjectFields(entityCode, projectId).ToList();

            // Shares the cleaning, building and running steps with the list variant through
            // GetGroupingValuesByMetadata, so the two differ only in where the metadata comes
            // from.
            return GetGroupingValuesByMetadata(metadata, tableName, fieldName1, fieldValue1, fieldName2, fieldValue2, fieldName3, fieldValue3, showInactive, whereExpression);
        }

        /// <summary>
        /// Same as GetValuesForGrouping but with list metadata; listId picks the metadata only, and
        /// the list rows themselves are narrowed by the GroupType/GroupId condition the query
        /// builder adds when the request entity is Lists.
        /// </summary>
        public Dictionary<object, object> GetValuesForGroupingForList(int listId,
            int projectId,
            string tableName,
            string fieldName1, string fieldValue1,
            string fieldName2, string fieldValue2,
            string fieldName3, string fieldValue3,
            bool showInactive,
            LambdaExpression whereExpression)
        {
            // ToList materialises the metadata once, since it is searched many times by name while
            // the query is built and the rows are read.
            List<Metadata> metadata = _metadataManager.GetProjectFieldsForList(projectId, listId).ToList();

            return GetGroupingValuesByMetadata(metadata, tableName, fieldName1, fieldValue1, fieldName2, fieldValue2, fieldName3, fieldValue3, showInactive, whereExpression);
        }

        /// <summary>
        /// The three name/value pairs are nested grouping levels: the deepest named level is
        /// counted and each earlier level filters on its selected value, or on empty when its value
        /// is blank. Steps run in a fixed order: table check, name cleanup, quote doubling, query
        /// build, query run.
        /// </summary>
        private Dictionary<object, object> GetGroupingValuesByMetadata(List<Metadata> metadata,
            string tableName,
            string fieldName1, string fieldValue1,
            string fieldName2, string fieldValue2,
            string fieldName3, string fieldValue3,
            bool showInactive,
            LambdaExpression whereExpression)
        {
            // Starts empty and is returned unchanged on every early exit, so callers get an empty
            // dictionary rather than null when nothing is queried.
            Dictionary<object, object> groupingValues = new Dictionary<object, object>();

            // Only "View_Lists" or tables registered in a quick form are queried; anything else
            // gives an empty result.
            if (!IsGroupingTable(tableName))
            {
                return groupingValues;
            }

            // Names that aren't purely ASCII letters and digits are cut down to letters and
            // digits, because they are placed straight into the SQL text.
            string pattern = "^[a-zA-Z0-9]+$";
            // Null or whitespace names skip both the check and the cleanup and stay as they are,
            // and the branch logic later treats them as absent; e.g. "Due_Date" fails the pattern
            // because of the underscore and becomes "DueDate".
            if (!string.IsNullOrWhiteSpace(fieldName1) && !Regex.IsMatch(fieldName1, pattern))
            {
                fieldName1 = FieldNameFilter(fieldName1);
            }
            if (!string.IsNullOrWhiteSpace(fieldName2) && !Regex.IsMatch(fieldName2, pattern))
            {
                fieldName2 = FieldNameFilter(fieldName2);
            }
            if (!string.IsNullOrWhiteSpace(fieldName3) && !Regex.IsMatch(fieldName3, pattern))
            {
                fieldName3 = FieldNameFilter(fieldName3);
            }

            // Doubling single quotes keeps a value inside its SQL string literal, e.g. O'Neil
            // becomes O''Neil.
            if (!string.IsNullOrWhiteSpace(fieldValue1))
            {
                // Blank values are left as they are, so they still count as "no value chosen" when
                // the query builder picks its branch.
                fieldValue1 = fieldValue1.Replace("'", "''");
            }
            if (!string.IsNullOrWhiteSpace(fieldValue2))
            {
                fieldValue2 = fieldValue2.Replace("'", "''");
            }
            if (!string.IsNullOrWhiteSpace(fieldValue3))
            {
                fieldValue3 = fieldValue3.Replace("'", "''");
            }

            // All cleaned names and values are passed on together; the builder returns either a
            // full query or an empty string.
            string sqlQuery = GetSqlQueryForGettingValuesForGrouping(metadata, tableName, fieldName1, fieldValue1, fieldName2, fieldValue2, fieldName3, fieldValue3, showInactive, whereExpression);

            // An empty query means no branch matched the filled-in name/value pattern, and then
            // the result is an empty dictionary.
            if (sqlQuery != string.Empty)
            {
                // Each result row gives a bucket value and its count, which
                // GetValuesForGroupingFromDb turns into dictionary entries.
                groupingValues = GetValuesForGroupingFromDb(metadata, sqlQuery);
            }

            return groupingValues;
        }

        /// <summary>
        /// Returns a SQL predicate that tests the field, shifted by serverTimeOffset hours with
        /// DateAdd, against one relative date bucket; range buckets are half-open, start included
        /// and end excluded. fieldName is placed into the text as given. Its result is used for
        /// both filtering a parent level and building the CASE labels.
        /// </summary>
        public string GetDateFieldWhereCondition(string fieldName, string fieldValue)
        {
            // Read as a double so half-hour offsets are possible; only the whole-hour part is used
            // below because of the Convert.ToInt32.
            double userTimeZoneCode = _lorbevelRequestContext.UserTimeZoneCodeOffset;
            // The hour shift is the negated server offset plus the user's offset truncated to
            // whole hours; e.g. server offset 5 and user offset -3.5 give -5 + -3 = -8.
            double serverTimeOffset = -Convert.ToDouble(_lorbevelRequestContext.ServerTimeOffset) + Convert.ToInt32(userTimeZoneCode);
            // DateTime.Now is the server's local clock; after the shift it stands for the user's
            // current time, and the same hour shift is applied to the stored column in SQL, so
            // both sides are compared on the user's day.
            DateTime serverTime = DateTime.Now;
            if (serverTimeOffset != 0)
            {
                serverTime = serverTime.AddHours(serverTimeOffset);
            }
            // Month and week starts come from the shifted time, so "this month" and "this week"
            // are the user's, not the server's; every bucket below is an offset from one of these
            // two dates or from serverTime.
            var monthBegDate = _dateTokenConverter.Convert(serverTime, "BEGINNING OF THIS MONTH", false);
            var weekBegDate = _dateTokenConverter.Convert(serverTime, "BEGINNING OF THIS WEEK", false);
            // Style 101 is the SQL Server mm/dd/yyyy format, which matches the "MM/dd/yyyy"
            // strings built below.
            int sqlStyle = 101;

            // Matching is exact and case-sensitive, and the labels must equal those written by the
            // CASE expressions in GetCasesForDateFieldByMonth and GetCasesForDateFieldByWeek,
            // because a label returned as a group value comes back here as fieldValue when that
            // group is opened.
            switch (fieldValue)
            {
                case "":
                case null:
                    // Empty and null both select records with no date; GetCasesForDateFieldByMonth
                    // uses this as its first, blank bucket.
                    return string.Format("({0} IS NULL OR {1} = '')", fieldName, fieldName);
                // With the month start in month M, this bucket is every date from the first day of
                // M+4 onward, with no upper bound.
                case "Future":
                    // "Future" starts four months after the start of this month, which is where
                    // "Three Months from now" ends.
                    return string.Format("CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4})", 
                        serverTimeOffset, 
                        fieldName, 
                        sqlStyle, 
                        monthBegDate.AddMonths(4).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers the first day of M+3 up to, but not including, the first day of M+4, so
                // it meets "Future" exactly at its start.
                case "Three Months from now":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9}) ",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(3).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(4).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers M+2 up to M+3, meeting "Three Months from now" at its lower bound.
                case "Two Months from now":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(2).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(3).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers M+1 up to M+2; its start is the upper bound of "Later This Month".
                case "Next Month":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(2).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                case "Later This Month":
                    // "Later This Month" begins 28 days after the start of the month; e.g. a month
                    // starting on the 1st gives the 29th up to the next month's 1st.
                    int days = 4;
                    // The product 4 * 7 = 28 is the same offset that "Earlier This Month" uses for
                    // its upper bound, so the two buckets meet with no gap or overlap.
                    int week = 7;
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                            CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddDays(days * week).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Both bounds come from the week start through the converter: from week start plus
                // 21 days up to, but not including, week start plus 28 days.
                case "Three Weeks from now":
                    DateTime start21Days = _dateTokenConverter.Convert(weekBegDate, "21 DAY FROM NOW", false);
                    DateTime beginningNextMonth = _dateTokenConverter.Convert(weekBegDate, "28 DAY FROM NOW", false);
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                                  CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        start21Days.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        beginningNextMonth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers week start plus 14 days up to plus 21 days, ending where "Three Weeks
                // from now" begins.
                case "Two Weeks from now":
                    DateTime start14Days = _dateTokenConverter.Convert(weekBegDate, "14 DAY FROM NOW", false);
                    DateTime start21Days2 = _dateTokenConverter.Convert(weekBegDate, "21 DAY FROM NOW", false);
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                                  CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        start14Days.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        start21Days2.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers week start plus 7 days up to plus 14 days, i.e. the whole of the
                // following week.
                case "Next Week":
                    DateTime start7Days = _dateTokenConverter.Convert(weekBegDate, "7 DAY FROM NOW", false);
                    DateTime start14Days2 = _dateTokenConverter.Convert(weekBegDate, "14 DAY FROM NOW", false);
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                                  CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        start7Days.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset, 
                        fieldName, 
                        sqlStyle, 
                        start14Days2.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), 
                        sqlStyle);
                case "Sunday":
                    DateTime dateSunday = weekBegDate;
                    // The week start may fall on Sunday or Monday; when it is Monday, Sunday is
                    // taken as the day before, so "this week" covers the Sunday just gone.
                    if (weekBegDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        dateSunday = dateSunday.AddDays(-1);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateSunday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // A Sunday week start is moved forward one day; a Monday week start is already the
                // Monday wanted. Any other start day is used as it is.
                case "Monday":
                    DateTime dateMonday = weekBegDate;
                    if (weekBegDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        dateMonday = dateMonday.AddDays(1);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})", 
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateMonday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                case "Tuesday":
                    DateTime dateTuesday = weekBegDate;
                    if (weekBegDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // When the week starts on Sunday, adding the enum value reaches the day,
                        // e.g. Tuesday = 2 gives Sunday + 2.
                        dateTuesday = dateTuesday.AddDays((int)DayOfWeek.Tuesday);
                    }
                    else if (weekBegDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        dateTuesday = dateTuesday.AddDays(1);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})", 
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateTuesday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // With a Monday week start, Wednesday is two days on; with a Sunday start it is
                // Sunday plus 3, the enum value of Wednesday.
                case "Wednesday":
                    DateTime dateWednesday = weekBegDate;
                    if (weekBegDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        dateWednesday = dateWednesday.AddDays((int)DayOfWeek.Wednesday);
                    }
                    else if (weekBegDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        dateWednesday = dateWednesday.AddDays(2);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})", 
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateWednesday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Same pattern: a Sunday start adds 4, the enum value of Thursday, and a Monday
                // start adds 3.
                case "Thursday":
                    DateTime dateThursday = weekBegDate;
                    if (weekBegDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        dateThursday = dateThursday.AddDays((int)DayOfWeek.Thursday);
                    }
                    else if (weekBegDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        dateThursday = dateThursday.AddDays(3);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateThursday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // A Sunday start adds 5 and a Monday start adds 4, so both reach the Friday of the
                // current week.
                case "Friday":
                    DateTime dateFriday = weekBegDate;
                    if (weekBegDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        dateFriday = dateFriday.AddDays((int)DayOfWeek.Friday);
                    }
                    else if (weekBegDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        dateFriday = dateFriday.AddDays(4);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateFriday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // A Sunday start adds 6 and a Monday start adds 5, ending the current week on
                // Saturday.
                case "Saturday":
                    DateTime dateSaturday = weekBegDate;
                    if (weekBegDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        dateSaturday = dateSaturday.AddDays((int)DayOfWeek.Saturday);
                    }
                    else if (weekBegDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        dateSaturday = dateSaturday.AddDays(5);
                    }
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        dateSaturday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Tomorrow, Today and Yesterday are single-day equality tests on the shifted
                // current time, not on the week start, so they do not depend on which day the week
                // begins.
                case "Tomorrow":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        serverTime.AddDays(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                case "Today":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        serverTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                case "Yesterday":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) = CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        serverTime.AddDays(-1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers the seven days before the current week start, ending exactly where the
                // current week begins.
                case "Last Week":
                    DateTime lastWeekStart = _dateTokenConverter.Convert(weekBegDate, "1 WEEKS AGO", false);
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                                  CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        lastWeekStart.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        weekBegDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers two weeks before the week start up to one week before it, adjoining "Last
                // Week" at its lower bound.
                case "Two Weeks Ago":
                    DateTime twoWeekAgo = _dateTokenConverter.Convert(weekBegDate, "2 WEEKS AGO", false);
                    DateTime lastWeek = _dateTokenConverter.Convert(weekBegDate, "1 WEEKS AGO", false);
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                                  CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        twoWeekAgo.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        lastWeek.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers three weeks before the week start up to two weeks before it, the oldest
                // week bucket; anything earlier gets no week label.
                case "Three Weeks Ago":
                    DateTime twoWeeksAgo = _dateTokenConverter.Convert(weekBegDate, "2 WEEKS AGO", false);
                    DateTime threeWeeksAgo = _dateTokenConverter.Convert(weekBegDate, "3 WEEKS AGO", false);
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                                  CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        threeWeeksAgo.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        twoWeeksAgo.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Starts on the first day of the current month and stops 28 days later, where
                // "Later This Month" starts, so the two split the month between them.
                case "Earlier This Month":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddDays(28).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers the first day of M-1 up to the first day of M.
                case "Last Month":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(-1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers M-2 up to M-1, adjoining "Last Month" at its lower bound.
                case "Two Months Ago":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(-2).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(-1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Covers M-3 up to M-2; its lower bound is the upper bound of "Older".
                case "Three Months Ago":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) >= CONVERT(varchar, '{3}', {4}) AND
                              CONVERT(date, DateAdd(hh, {5}, {6}), {7}) < CONVERT(varchar, '{8}', {9})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(-3).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle,
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(-2).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Everything before the first day of M-3, with no lower bound; together the month
                // buckets span all dates from here through the open-ended "Future".
                case "Older":
                    return string.Format(@"CONVERT(date, DateAdd(hh, {0}, {1}), {2}) < CONVERT(varchar, '{3}', {4})",
                        serverTimeOffset,
                        fieldName,
                        sqlStyle,
                        monthBegDate.AddMonths(-3).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        sqlStyle);
                // Reached for any label not listed, including case variants such as "today".
                default:
                    break;
            }
            // Unknown bucket names give an empty string, which leaves a bare "AND" in the combined
            // SQL.
            return "";
        }

        /// <summary>
        /// Null or whitespace names are refused, "View_Lists" is accepted without a lookup, and any
        /// other name must equal a quick form's TableName exactly; this gate runs before any SQL is
        /// built.
        /// </summary>
        private bool IsGroupingTable(string tableName)
        {
            if (string.IsNullOrWhiteSpace(tableName))
            {
                return false;
            }
            if (tableName == "View_Lists")
            {
                return true;
            }
            // A table counts as groupable when at least one quick form names it.
            return _quickFormRepository.GetCollection(f => f.TableName == tableName).Any();
        }

        /// <summary>
        /// Can return an empty string when the name holds no letters or digits, e.g. "$$" gives "",
        /// which the branch logic then treats as an absent level; char.IsLetterOrDigit also keeps
        /// non-ASCII letters.
        /// </summary>
        private string FieldNameFilter(string fieldName)
        {
            // Keeps only letters and digits, e.g. "Due Date!" becomes "DueDate".
            List<char> validChars = fieldName.ToList();
            validChars.RemoveAll(x => !char.IsLetterOrDigit(x));

            // Joins the remaining characters back in their original order.
            StringBuilder builder = new StringBuilder();
            foreach (char chr in validChars)
            {
                builder.Append(chr);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns either an empty string or a condition with no leading "AND"; the caller adds
        /// that prefix. tableName only qualifies the FolderId columns, while IsActive is left
        /// unqualified and refers to the queried table's own column.
        /// </summary>
        private string GetIsActiveWhereCondition(string tableName, bool showInactive)
        {
            // With showInactive the query adds no active-record or folder filter.
            if (showInactive)
            {
                return "";
            }

            bool needFolderWhere;
            bool needIsActiveWhere;
            // The flags come from the request's entity code, not from tableName, so the same table
            // can get different filters under different entity codes.
            SetFlagsForIsActiveWhereCondition(out needFolderWhere, out needIsActiveWhere);

            // Records with no folder, folder id 0, or an active folder pass; the folder's IsActive
            // flag is read with a subquery.
            string folderWhereCondition = string.Format(
                "({0}.FolderId is NULL OR {1}.FolderId = 0 OR (select Folders.IsActive from Folders where Folders.FolderId = {2}.FolderId) = 'Y')",
                tableName, tableName, tableName);

            string isActiveWhereCondition = "IsActive = 'Y'";

            string whereCondition = "";

            // Covers the three combinations with at least one flag set; when both are false
            // whereCondition stays empty and no filter is added.
            if (needIsActiveWhere && needFolderWhere)
            {
                whereCondition = string.Format("{0} AND {1}", isActiveWhereCondition, folderWhereCondition);
            }
            else if (needIsActiveWhere && !needFolderWhere)
            {
                whereCondition = string.Format("{0}", isActiveWhereCondition);
            }
            else if (!needIsActiveWhere && needFolderWhere)
            {
                whereCondition = string.Format("{0}", folderWhereCondition);
            }

            return whereCondition;
        }

        /// <summary>
        /// Maps each entity code to whether its rows need an IsActive test and whether they need
        /// the folder test; both out parameters are set on every path through the switch.
        /// </summary>
        private void SetFlagsForIsActiveWhereCondition(out bool needFolderWhere, out bool needIsActiveWhere)
        {
            switch (_lorbevelRequestContext.EntityCode)
            {
                // Tests and Tasks have no IsActive test here, only the folder test, and that only
                // for users with folder view access.
                case EntityCode.Tests:
                case EntityCode.Tasks:
                    // Folder filtering is applied only when the user has view access to folders
                    // for this entity.
                    needFolderWhere = HasFolderAccess();
                    needIsActiveWhere = false;
                    break;
                // These four entities get the IsActive test always and the folder test when the
                // user has folder view access.
                case EntityCode.Bugs:
                case EntityCode.Users:
                case EntityCode.Testcycle:
                case EntityCode.CustomerProfiles:
                    needFolderWhere = HasFolderAccess();
                    needIsActiveWhere = true;
                    break;
                // Groups and Departments get the IsActive test only, with no folder test whatever
                // the user's access.
                case EntityCode.Groups:
                case EntityCode.Departments:
                    needIsActiveWhere = true;
                    needFolderWhere = false;
                    break;
                // Any other entity code, Lists included, gets neither test.
                default:
                    needFolderWhere = false;
                    needIsActiveWhere = false;
                    break;
            }
        }


        /// <summary>
        /// Asks the security provider each time it is called, for the request's entity, whether the
        /// user has View access on Folders.
        /// </summary>
        private bool HasFolderAccess()
        {
            return _securityProvider.HasAccess(_lorbevelRequestContext.EntityCode, AccessType.View, AccessType.Folders);
        }


        /// <summary>
        /// Keeps grouping flags fresh for one entity or list type, project and department: it reads
        /// the saved refresh time, and if that is over 24 hours old it refreshes and then stores
        /// the current time. listManagerId is only passed on to RefreshGrouping.
        /// </summary>
        private void CheckGrouping(EntityCode entityCode, int projId, int listManagerId = 0)
        {
            string appCode = _globalSettingsProvider.AppCode;
            string entityCodeTemp = entityCode.ToString();
            // For Lists a missing ListTypeCode throws ArgumentException before any refresh or
            // save, so grouping lookups for lists fail outright without it.
            if (entityCode == EntityCode.Lists)
            {
                if (string.IsNullOrWhiteSpace(_lorbevelRequestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }
                // For lists the refresh timestamp is keyed by list type rather than by entity, so
                // each list type keeps its own 24-hour window.
                entityCodeTemp = _lorbevelRequestContext.ListTypeCode;
            }

            // Falls back to department 0 when the project is not among the allowed projects.
            int deptId = _lorbevelRequestContext.AllowedProjects.FirstOrDefault(x => x.ProjectId == projId)?.DeptId ?? 0;

            // The stored value is read by the same key of name, project and department that
            // SaveGroupingRefresh writes below, so the read and the save must use the same three
            // values.
            string timeRefreshString = _preferenceManager.GetGroupingRefresh(entityCodeTemp, projId, deptId);
            // Stays at DateTime.MinValue when nothing is stored or the parse fails, which always
            // makes the refresh below run.
            DateTime timeRefreshDateTime = DateTime.MinValue;
            if (!string.IsNullOrEmpty(timeRefreshString))
            {
                // The stored time must be in "MM/dd/yyyy HH:mm:ss"; any other format fails the
                // parse and counts as never refreshed.
                DateTime.TryParseExact(timeRefreshString, "MM/dd/yyyy HH:mm:ss", null, DateTimeStyles.None, out timeRefreshDateTime);
            }

            // Refresh runs only when the stored time is more than 24 hours old; a missing or
            // unparsable value leaves DateTime.MinValue, which forces a refresh.
            if (DateTime.Now > timeRefreshDateTime.Add(new TimeSpan(24, 0, 0))) // >= 24 hours
            {
                // listManagerId defaults to 0 for the non-list caller; RefreshGrouping only uses
                // it when entityCode is Lists.
                RefreshGrouping(entityCode, projId, listManagerId);

                // The timestamp is saved only after RefreshGrouping returns, so an exception
                // during refresh leaves the old time and the next call tries again.
                _preferenceManager.SaveGroupingRefresh(DateTime.Now, entityCodeTemp, projId, deptId);
            }
        }

        /// <summary>
        /// Recomputes AllowGrouping for every field of an entity or list: it finds the backing
        /// table and default where clause, counts distinct values per column in one query, enables
        /// fields with at most 1000 values, applies fixed rules, then saves only fields whose flag
        /// changed. An early return still lets CheckGrouping save the timestamp.
        /// </summary>
        private void RefreshGrouping(EntityCode entityCode, int projId, int listId = 0)
        {
            // The enum name is compared with Metadata.FieldType, which holds field types as
            // strings.
            var fieldType = FieldTypes.Reserved17.ToString();

            // Two separate fetches are made so previousGrids keeps the stored AllowGrouping values
            // while gridsToRefresh is changed in place; only fields whose flag differs are written
            // back.
            var previousGrids = entityCode == EntityCode.Lists
                ? _metadataManager.GetProjectFieldsForList(projId, listId).ToList()
                : _metadataManager.GetProjectFields(entityCode, projId).ToList();

            var gridsToRefresh = entityCode == EntityCode.Lists
                ? _metadataManager.GetProjectFieldsForList(projId, listId).ToList()
                : _metadataManager.GetProjectFields(entityCode, projId).ToList();

            // With no fields there is nothing to count or save, and CheckGrouping still records
            // the refresh time.
            if (!gridsToRefresh.Any())
            {
                return;
            }

            string tableName = string.Empty;
            string listTypeCode = string.Empty;
            string defaultWhereClause = string.Empty;
            if (entityCode == EntityCode.Lists)
            {
                // A missing list definition ends the refresh without changes; since CheckGrouping
                // then saves the time, the next attempt is not made for another 24 hours.
                ListManagerEntity listManagerEntity = _listManagerEntityManager.Get(listId);
                if (listManagerEntity == null)
                {
                    return;
                }

                // The fixed table name matches the special case accepted by IsGroupingTable.
                tableName = "View_Lists";
                listTypeCode = listManagerEntity.ListTypeCode;
                // Project-specific lists filter on the project id; any other separation filters on
                // the department id.
                defaultWhereClause = string.Compare(listManagerEntity.ListDataSeparatedBy, "ProjectSpecific", StringComparison.InvariantCultureIgnoreCase) == 0 ?
                    "GroupId=&ProjId" :
                    "GroupId=&DeptId";
            }
            else
            {
                string strEntityCode = entityCode.ToString();
                // The quick form is found by FormName equal to the enum name, and the first match
                // is used if several exist.
                var quickForm = _quickFormRepository.GetCollection(f => f.FormName == strEntityCode).FirstOrDefault();
                if (quickForm == null)
                {
                    // No quick form means no table to count against, so no flags change, and the
                    // timestamp is still saved by the caller.
                    return;
                }

                tableName = quickForm.TableName;
                listTypeCode = quickForm.ListTypeCode;
                defaultWhereClause = quickForm.DefaultWhereClause;
            }
            // Uses the same fallback to department 0 as CheckGrouping, so &DeptId becomes 0 for
            // projects outside the allowed list.
            int deptId = _lorbevelRequestContext.AllowedProjects.FirstOrDefault(x => x.ProjectId == projId)?.DeptId ?? 0;

            // True for Lists and for any quick form with a list type code; it selects the
            // ListTypeCode filter below and the FieldN column handling.
            bool isListTypeCode = !string.IsNullOrEmpty(listTypeCode);

            var sqlQuery = new StringBuilder();
            string beginningSqlQuery = "SELECT ";
            // Fields skipped by the checks below are left with AllowGrouping false unless a rule
            // after the query turns them back on.
            foreach (var grid in gridsToRefresh)
            {
                // Every candidate starts as not groupable; only the count query below, or the
                // rules after it, turn the flag back on.
                grid.AllowGrouping = false;
                // Wide columns and Reserved17 fields are left out of the count query; Reserved17
                // fields are made groupable again after the query.
                if (grid.ColWidth > 255 || grid.FieldType == fieldType)
                {
                    continue;
                }
                // A Custom field whose caption still equals its name is left out of the count and
                // is forced off again after the query.
                if (grid.Caption.StartsWith("Custom") && grid.Caption == grid.Name)
                {
                    continue;
                }
                // For list types, a FieldN whose caption was never renamed is likewise left out
                // and forced off after the query.
                if (isListTypeCode && grid.Caption.StartsWith("Field") && grid.Caption == grid.Name)
                {
                    continue;
                }
                if (grid.Name == "IsCompanyWide" || grid.Name.StartsWith("IsNbrLinked"))
                {
                    continue;
                }

                // For list types, columns numbered below 35 are counted through the generic FieldN
                // column, not by the field's own name.
                if (isListTypeCode && grid.ColNbr < 35)
                {
                    sqlQuery.Append(beginningSqlQuery + "Count(Distinct Field" + grid.ColNbr + ") as [" + grid.Name + "]");
                }
                else
                {
                    // grid.Name is used as the column name and as the alias, so each count comes
                    // back under the field's own name even when the FieldN column is counted.
                    sqlQuery.Append(beginningSqlQuery + "Count(Distinct " + grid.Name + ") as [" + grid.Name + "]");
                }
                // The first column is prefixed with "SELECT ", each later one with ", ", which
                // builds one SELECT holding every distinct count.
                beginningSqlQuery = ", ";
            }
            // Traced for a list type with two kept fields, Status stored in its own column and
            // Severity at ColNbr 3: "SELECT Count(Distinct Status) as [Status], Count(Distinct
            // Field3) as [Severity] FROM View_Lists WHERE ListTypeCode = 'X' AND GroupId=5" when
            // the clause was "GroupId=&ProjId" and the project id is 5.
            if (isListTypeCode)
            {
                sqlQuery.Append(" FROM " + tableName + " WHERE ListTypeCode = '" + listTypeCode + "'");
                if (!string.IsNullOrEmpty(defaultWhereClause))
                {
                    // &ProjId and &DeptId are text placeholders in the stored clause, swapped for
                    // the numeric ids before it is appended.
                    defaultWhereClause = defaultWhereClause.Replace("&ProjId", projId.ToString());
                    defaultWhereClause = defaultWhereClause.Replace("&DeptId", deptId.ToString());
                    sqlQuery.Append(" AND " + defaultWhereClause);
                }
            }
            else
            {
                sqlQuery.Append(" FROM " + tableName);
                if (!string.IsNullOrEmpty(defaultWhereClause))
                {
                    defaultWhereClause = defaultWhereClause.Replace("&ProjId", projId.ToString());
                    defaultWhereClause = defaultWhereClause.Replace("&DeptId", deptId.ToString());
                    sqlQuery.Append(" WHERE " + defaultWhereClause);
                }
                else
                {
                    // Without a default clause, non-list tables are narrowed by their ProjId
                    // column to the project being refreshed.
                    sqlQuery.Append(" WHERE ProjId = " + projId);
                }
            }

            // The query returns one row; the callback receives that row keyed by column alias and
            // a map from each column name to its CLR type.
            _customSqlRepository.RunSqlAndDoActionForRows(sqlQuery.ToString(), (row, columns) =>
            {
                if (row == null || !row.Any())
                {
                    return;
                }

                foreach (var col in columns)
                {
                    // A field is groupable when it has at most 1000 distinct values; columns whose
                    // count does not come back as a whole number (int, or bigint as PostgreSQL counts)
                    // are never enabled.
                    if ((col.Value == typeof(int) || col.Value == typeof(long)) && Convert.ToInt64(row[col.Key]) <= 1000)
                    {
                        // The alias equals the field name, so the count is mapped back to the
                        // field by name; if several fields share a name only the first is enabled.
                        var grid = gridsToRefresh.FirstOrDefault(f => f.Name == col.Key);
                        if (grid != null)
                        {
                            grid.AllowGrouping = true;
                        }
                    }
                }
            });

            // Fixed rules run after the counts and may override them; each field is then compared
            // with its stored copy and saved only on change.
            foreach (var refreshedGrid in gridsToRefresh)
            {
                // These Testcycle fields skip the rules below and the write-back, so any change to
                // their flag is never saved.
                if (entityCode == EntityCode.Testcycle && (refreshedGrid.Name == "IsCBT" ||
                    refreshedGrid.Name == "OperatingSystem" || refreshedGrid.Name == "Browser" || refreshedGrid.Name == "Resolution"))
                {
                    continue;
                }
                // Custom placeholders stay off; the else-if means a Custom placeholder of type
                // Reserved17 also stays off, and any other Reserved17 field is turned on without
                // being counted.
                if (refreshedGrid.Name.StartsWith("Custom") && refreshedGrid.Name == refreshedGrid.Caption)
                {
                    refreshedGrid.AllowGrouping = false;
                }
                else if (refreshedGrid.FieldType == fieldType)
                {
                    refreshedGrid.AllowGrouping = true;
                }
                // Runs after the Reserved17 rule, so a list FieldN placeholder of type Reserved17
                // ends up off even though the rule above turned it on.
                if (isListTypeCode && refreshedGrid.Caption.StartsWith("Field") && refreshedGrid.Caption == refreshedGrid.Name)
                {
                    refreshedGrid.AllowGrouping = false;
                }

                // Matched by Name; a field with no match in previousGrids is never saved, whatever
                // its new flag.
                var oldGrid = previousGrids.FirstOrDefault(x => x.Name == refreshedGrid.Name);
                if (oldGrid != null && oldGrid.AllowGrouping != refreshedGrid.AllowGrouping)
                {
                    // Before saving, a list FieldN whose caption was renamed gets a name built
                    // from the caption with quotes and spaces removed, e.g. caption "Due Date"
                    // becomes name "DueDate".
                    if (isListTypeCode && refreshedGrid.Name.StartsWith("Field") && refreshedGrid.Caption != refreshedGrid.Name)
                    {
                        refreshedGrid.Name = refreshedGrid.Caption.Replace("'", string.Empty).Replace(" ", string.Empty);
                    }

                    // Only fields whose flag changed are written, so a refresh that changes
                    // nothing causes no updates.
                    _gridManager.Update(refreshedGrid);
                }
            }
        }

        /// <summary>
        /// Returns one SQL query whose two columns are a bucket value and its count, or an empty
        /// string when the name/value pattern matches none of the nine branches, e.g. name1 blank
        /// with name2 set. Every query combines scope, active filter, caller expression and
        /// business filter with the level conditions.
        /// </summary>
        private string GetSqlQueryForGettingValuesForGrouping(IEnumerable<Metadata> metadata,
            string tableName,
            string fieldName1, string fieldValue1,
            string fieldName2, string fieldValue2,
            string fieldName3, string fieldValue3,
            bool showInactive,
            LambdaExpression whereExpression)
        {
            string sqlQueryString = "";

            // Scope comes from the request context, not from the projectId argument given to
            // GetValuesForGrouping.
            int projId = _lorbevelRequestContext.ProjId;
            int deptId = _lorbevelRequestContext.DeptId;

            string projIdWhere;
            if (_lorbevelRequestContext.EntityCode != EntityCode.Lists)
            {
                // Departments are scoped by DeptId; every other non-list entity is scoped by
                // ProjId.
                projIdWhere = _lorbevelRequestContext.EntityCode != EntityCode.Departments
                    ? string.Format("ProjId = {0}", projId)
                    : string.Format("DeptId = {0}", deptId);
            }
            else
            {
                // List rows may belong to the project or to its department, so both kinds of group
                // are matched.
                projIdWhere = string.Format("((GroupType = 'ProjId' AND GroupId = {0}) OR (GroupType = 'DeptId' AND GroupId = {1}))", projId, deptId);
            }

            // tableName qualifies the folder subquery's FolderId columns; showInactive true
            // returns an empty filter.
            string isActiveWhere = GetIsActiveWhereCondition(tableName, showInactive);
            if (!string.IsNullOrWhiteSpace(isActiveWhere))
            {
                // The "AND " prefix is added only when there is a condition, so an empty filter
                // drops out of the "{4} {5} {6} {7}" chain.
                isActiveWhere = isActiveWhere.Insert(0, "AND ");
            }

            // The manager is created for the request's entity code; it translates the caller's
            // expression and supplies the entity's own filter.
            IDynamicManagerContract managerContract = _dynamicManagerFactory.Create(_lorbevelRequestContext.EntityCode);
            string ExpressionSignedSqlStatement = managerContract.GetSqlWhere(whereExpression);
            // The business-logic filter from the entity's manager is always added on top of the
            // caller's expression.
            string bizLogicFilterSqlStatement = managerContract.GetSqlWhere(managerContract.GetBizLogicFilter());
            if (!string.IsNullOrWhiteSpace(ExpressionSignedSqlStatement))
            {
                ExpressionSignedSqlStatement = ExpressionSignedSqlStatement.Insert(0, "AND ");
            }
            if (!string.IsNullOrWhiteSpace(bizLogicFilterSqlStatement))
            {
                bizLogicFilterSqlStatement = bizLogicFilterSqlStatement.Insert(0, "AND ");
            }

            // The branches pick the deepest level that has a name; earlier levels with a value
            // filter on it, and earlier levels without one filter on empty.
            if (!string.IsNullOrWhiteSpace(fieldName1) && !string.IsNullOrWhiteSpace(fieldValue1)
                && !string.IsNullOrWhiteSpace(fieldName2) && !string.IsNullOrWhiteSpace(fieldValue2)
                && !string.IsNullOrWhiteSpace(fieldName3) && !string.IsNullOrWhiteSpace(fieldValue3))
            {

                // All three levels carry values here, and the third level is also filtered on its
                // own value, so the result holds at most that one bucket with its count.
                string whereCondition1 = GetFieldWhereCondition(fieldName1, fieldValue1, metadata);
                string whereCondition2 = GetFieldWhereCondition(fieldName2, fieldValue2, metadata);
                string whereCondition3 = GetFieldWhereCondition(fieldName3, fieldValue3, metadata);
                // Looked up by exact name; when no metadata matches, the field is handled as text
                // with '' as its null default and no date buckets.
                Metadata fieldWith3 = metadata.FirstOrDefault(x => x.Name == fieldName3);

                // Any FieldType containing "date" in any letter case, e.g. "DateTime", is grouped
                // by relative buckets instead of raw values.
                if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    // Each row is bucketed twice, once by month and once by week, and the two sets
                    // are joined with UNION ALL, so one record can be counted in a month bucket
                    // and in a week bucket at once.
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} 
                        WHERE ({4} {5} {6} {7} AND {8} AND {9} AND {10})
                    UNION ALL
                    SELECT {11} FROM {12} 
                        WHERE ({13} {14} {15} {16} AND {17} AND {18} AND {19})
                    ) T WHERE T.{20} IS NOT NULL GROUP BY T.{21}",
                    fieldName3, fieldName3, GetCasesForDateFieldByMonth(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2, whereCondition3,
                    GetCasesForDateFieldByWeek(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2, whereCondition3,
                    fieldName3, fieldName3);
                }
                else
                {
                    // Null values are grouped with '' for text and with 0 for numeric fields, so
                    // they share the empty bucket.
                    string defaultValue = "''";
                    if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }

                    // Both the SELECT and the GROUP BY use the same COALESCE, so NULL and default
                    // rows form one group, e.g. NULL and '' both report under ''.
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3}", fieldName3, defaultValue, fieldName3, tableName) +
                    string.Format(" WHERE ({0} {1} {2} {3} AND {4} AND {5} AND {6}) GROUP BY COALESCE({7},{8})",
                    projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2, whereCondition3,
                    fieldName3, defaultValue);
                }
            }
            //if fieldName1 (is there) and fieldValue1 and fieldName2 (is there) and fieldValue2 are empty -->
            //in current project select fieldName3 (is there)
            else if (!string.IsNullOrWhiteSpace(fieldName1) && string.IsNullOrWhiteSpace(fieldValue1)
                    && !string.IsNullOrWhiteSpace(fieldName2) && string.IsNullOrWhiteSpace(fieldValue2)
                    && !string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3))
            {
                // All three names are set and no values, so the first two levels are narrowed to
                // their empty values and the third is counted within that.
                string whereCondition1 = GetWhereConditionForEmptyField(fieldName1, metadata);
                string whereCondition2 = GetWhereConditionForEmptyField(fieldName2, metadata);
                Metadata fieldWith3 = metadata.FirstOrDefault(x => x.Name == fieldName3);

                if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8} AND {9})
                    UNION ALL
                    SELECT {10} FROM {11} WHERE ({12} {13} {14} {15} AND {16} AND {17})
                    ) T WHERE T.{18} IS NOT NULL GROUP BY T.{19}",
                    fieldName3, fieldName3, GetCasesForDateFieldByMonth(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    GetCasesForDateFieldByWeek(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName3, fieldName3);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3}", fieldName3, defaultValue, fieldName3, tableName) +
                    string.Format(" WHERE ({0} {1} {2} {3} AND {4} AND {5}) GROUP BY COALESCE({6},{7})",
                    projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName3,defaultValue );
                }
            }
            //if fieldName1 (is there) and fieldValue1 and fieldName2 (is there) and fieldValue2 exists -->
            //in current project select fieldName3 (is there)
            else if (!string.IsNullOrWhiteSpace(fieldName1) && !string.IsNullOrWhiteSpace(fieldValue1)
                    && !string.IsNullOrWhiteSpace(fieldName2) && !string.IsNullOrWhiteSpace(fieldValue2)
                    && !string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3))
            {
                // The first two levels filter on their chosen values and the third, with no value,
                // is the field being counted.
                string whereCondition1 = GetFieldWhereCondition(fieldName1, fieldValue1, metadata);
                string whereCondition2 = GetFieldWhereCondition(fieldName2, fieldValue2, metadata);
                Metadata fieldWith3 = metadata.FirstOrDefault(x => x.Name == fieldName3);

                if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8} AND {9})
                    UNION ALL
                    SELECT {10} FROM {11} WHERE ({12} {13} {14}{15} AND {16} AND {17})
                    ) T WHERE T.{18} IS NOT NULL GROUP BY T.{19}",
                    fieldName3, fieldName3, GetCasesForDateFieldByMonth(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    GetCasesForDateFieldByWeek(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName3, fieldName3);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    // Traced with Status = 'Open', Priority = 'High', Owner counted, project 7,
                    // IsActive filter only: "SELECT COALESCE(Owner,'') AS Owner, COUNT(*) FROM X
                    // WHERE (ProjId = 7 AND IsActive = 'Y' AND (COALESCE(Status,'') = 'Open' ) AND
                    // (COALESCE(Priority,'') = 'High' )) GROUP BY COALESCE(Owner,'')".
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3}", fieldName3, defaultValue, fieldName3, tableName) +
                    string.Format(" WHERE ({0} {1} {2} {3} AND {4} AND {5}) GROUP BY COALESCE({6},{7})",
                    projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName3, defaultValue);
                }

            }
            //if fieldName1 (is there) and fieldValue1 and fieldName2 (is there) and fieldValue2 is empty -->
            //in current project select fieldName3 (is there)
            else if (!string.IsNullOrWhiteSpace(fieldName1) && !string.IsNullOrWhiteSpace(fieldValue1)
                    && !string.IsNullOrWhiteSpace(fieldName2) && string.IsNullOrWhiteSpace(fieldValue2)
                     && !string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3)
                    )
            {
                // Level one filters on its chosen value, level two on its empty value, and level
                // three is counted.
                string whereCondition1 = GetFieldWhereCondition(fieldName1, fieldValue1, metadata);
                string whereCondition2 = GetWhereConditionForEmptyField(fieldName2, metadata);
                Metadata fieldWith3 = metadata.FirstOrDefault(x => x.Name == fieldName3);

                if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8} AND {9})
                    UNION ALL
                    SELECT {10} FROM {11} WHERE ({12} {13} {14} {15} AND {16} AND {17})
                    ) T WHERE T.{18} IS NOT NULL GROUP BY T.{19}",
                    fieldName3, fieldName3, GetCasesForDateFieldByMonth(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    GetCasesForDateFieldByWeek(fieldName3), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName3, fieldName3);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith3 != null && fieldWith3.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3}", fieldName3, defaultValue, fieldName3, tableName) +
                    string.Format(" WHERE ({0} {1} {2} {3} AND {4} AND {5}) GROUP BY COALESCE({6},{7})",
                    projIdWhere, isActiveWhere, ExpressionSignedSqlStatement,bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName3, defaultValue);
                }
            }
            else if (!string.IsNullOrWhiteSpace(fieldName1) && !string.IsNullOrWhiteSpace(fieldValue1)
                    && !string.IsNullOrWhiteSpace(fieldName2) && !string.IsNullOrWhiteSpace(fieldValue2)
                    && string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3)
                    )
            {
                // Only two levels are named and both carry values, so the second field is counted
                // and also filtered on its own value, giving at most one bucket.
                string whereCondition1 = GetFieldWhereCondition(fieldName1, fieldValue1, metadata);
                string whereCondition2 = GetFieldWhereCondition(fieldName2, fieldValue2, metadata);
                Metadata fieldWith2 = metadata.FirstOrDefault(x => x.Name == fieldName2);

                if (fieldWith2 != null && fieldWith2.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM (
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8} AND {9})
                    UNION ALL
                    SELECT {10} FROM {11} WHERE ({12} {13} {14} {15} AND {16} AND {17})
                    ) T WHERE T.{18} IS NOT NULL GROUP BY T.{19}",
                    fieldName2, fieldName2, GetCasesForDateFieldByMonth(fieldName2), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2, 
                    GetCasesForDateFieldByWeek(fieldName2), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2, 
                    fieldName2, fieldName2);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith2 != null && fieldWith2.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3}", fieldName2, defaultValue, fieldName2, tableName) +
                    string.Format(" WHERE ({0} {1} {2} {3} AND {4} AND {5}) GROUP BY COALESCE({6},{7})",
                    projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, whereCondition2,
                    fieldName2, defaultValue);
                }
            }
            else if (!string.IsNullOrWhiteSpace(fieldName1) && string.IsNullOrWhiteSpace(fieldValue1)
                    && !string.IsNullOrWhiteSpace(fieldName2) && string.IsNullOrWhiteSpace(fieldValue2)
                    && string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3)
                    )
            {
                // Both named levels have no value, so level one is narrowed to empty and level two
                // is counted.
                string whereCondition1 = GetWhereConditionForEmptyField(fieldName1, metadata);
                Metadata fieldWith2 = metadata.FirstOrDefault(x => x.Name == fieldName2);

                if (fieldWith2 != null && fieldWith2.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8})
                    UNION ALL
                    SELECT {9} FROM {10} WHERE ({11} {12} {13} {14} AND {15})
                    ) T WHERE T.{16} IS NOT NULL GROUP BY T.{17}",
                    fieldName2, fieldName2, GetCasesForDateFieldByMonth(fieldName2), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1,
                    GetCasesForDateFieldByWeek(fieldName2), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1,
                    fieldName2, fieldName2);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith2 != null && fieldWith2.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3} WHERE ({4} {5} {6} {7} AND {8}) GROUP BY COALESCE({9},{10})",
                    fieldName2, defaultValue, fieldName2, tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, fieldName2, defaultValue);
                }
            }
            else if (!string.IsNullOrWhiteSpace(fieldName1) && !string.IsNullOrWhiteSpace(fieldValue1)
                    && !string.IsNullOrWhiteSpace(fieldName2) && string.IsNullOrWhiteSpace(fieldValue2)
                    && string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3)
                    )
            {
                // Level one filters on its value and level two, with no value, is the field
                // counted.
                string whereCondition1 = GetFieldWhereCondition(fieldName1, fieldValue1, metadata);
                Metadata fieldWith2 = metadata.FirstOrDefault(x => x.Name == fieldName2);

                if (fieldWith2 != null && fieldWith2.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8})
                    UNION ALL
                    SELECT {9} FROM {10} WHERE ({11} {12} {13} {14} AND {15})
                    ) T WHERE T.{16} IS NOT NULL GROUP BY T.{17}",
                    fieldName2, fieldName2, GetCasesForDateFieldByMonth(fieldName2), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, 
                    GetCasesForDateFieldByWeek(fieldName2), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1,
                    fieldName2, fieldName2);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith2 != null && fieldWith2.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3} WHERE ({4} {5} {6} {7} AND {8}) GROUP BY COALESCE({9},{10})",
                    fieldName2, defaultValue, fieldName2, tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement,bizLogicFilterSqlStatement, whereCondition1, fieldName2, defaultValue);
                }
            }
            else if (!string.IsNullOrWhiteSpace(fieldName1) && !string.IsNullOrWhiteSpace(fieldValue1)
                    && string.IsNullOrWhiteSpace(fieldName2) && string.IsNullOrWhiteSpace(fieldValue2)
                    && string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3)
                    )
            {
                // A single level with a value counts that field filtered on its own value, so at
                // most that bucket comes back.
                string whereCondition1 = GetFieldWhereCondition(fieldName1, fieldValue1, metadata);
                Metadata fieldWith1 = metadata.FirstOrDefault(x => x.Name == fieldName1);

                if (fieldWith1 != null && fieldWith1.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7} AND {8})
                    UNION ALL
                    SELECT {9} FROM {10} WHERE ({11} {12} {13} {14} AND {15})
                    ) T WHERE T.{16} IS NOT NULL GROUP BY T.{17}",
                    fieldName1, fieldName1, GetCasesForDateFieldByMonth(fieldName1), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, 
                    GetCasesForDateFieldByWeek(fieldName1), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, whereCondition1, 
                    fieldName1, fieldName1);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith1 != null && fieldWith1.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3} WHERE ({4} {5} {6} {7} AND {8}) GROUP BY COALESCE({9},{10})",
                    fieldName1, defaultValue, fieldName1, tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement,whereCondition1, fieldName1, defaultValue);
                }
            }
            else if (!string.IsNullOrWhiteSpace(fieldName1) && string.IsNullOrWhiteSpace(fieldValue1)
                    && string.IsNullOrWhiteSpace(fieldName2) && string.IsNullOrWhiteSpace(fieldValue2)
                    && string.IsNullOrWhiteSpace(fieldName3) && string.IsNullOrWhiteSpace(fieldValue3)
                    )
            {
                // A single level and no value is plain top-level grouping, with no level filters
                // beyond scope, active, expression and business filter.
                Metadata fieldWith1 = metadata.FirstOrDefault(x => x.Name == fieldName1);

                if (fieldWith1 != null && fieldWith1.FieldType.ToLower().IndexOf("date") >= 0)
                {
                    sqlQueryString = string.Format(@"SELECT DISTINCT T.{0}, Count(T.{1}) FROM ( 
                    SELECT {2} FROM {3} WHERE ({4} {5} {6} {7})
                    UNION ALL
                    SELECT {8} FROM {9} WHERE ({10} {11} {12} {13})
                    ) T WHERE T.{14} IS NOT NULL GROUP BY T.{15}",
                    fieldName1, fieldName1, GetCasesForDateFieldByMonth(fieldName1), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, 
                    GetCasesForDateFieldByWeek(fieldName1), tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, 
                    fieldName1, fieldName1);
                }
                else
                {
                    string defaultValue = "''";
                    if (fieldWith1 != null && fieldWith1.FieldType.ToLower().IndexOf("numeric") >= 0)
                    {
                        defaultValue = "0";
                    }
                    sqlQueryString = string.Format("SELECT COALESCE({0},{1}) AS {2}, COUNT(*) FROM {3} WHERE ({4} {5} {6} {7}) GROUP BY COALESCE({8},{9})",
                    fieldName1, defaultValue, fieldName1, tableName, projIdWhere, isActiveWhere, ExpressionSignedSqlStatement, bizLogicFilterSqlStatement, fieldName1, defaultValue);
                }
            }
            // Collapses the newlines and indentation of the verbatim SQL templates into single
            // spaces, so the query reaches the database as one line.
            sqlQueryString = Regex.Replace(sqlQueryString, @"\r\n\s+", " ");

            // Lines ending in CRLF and followed by whitespace are joined; LF-only line ends in the
            // templates would not match this pattern.
            return sqlQueryString;
        }

        /// <summary>
        /// Builds a CASE that turns each date into a month bucket label, aliased with the field's
        /// own name so the outer query can read T.fieldName as the label.
        /// </summary>
        private string GetCasesForDateFieldByMonth(string fieldName)
        {
            // Passing "" gives the null-or-empty test; its label '' is not NULL, so empty dates
            // pass the outer "IS NOT NULL" filter and form the blank bucket.
            string whereThisMonthCondition = GetDateFieldWhereCondition(fieldName, "");

            string whereNextMonthCondition = GetDateFieldWhereCondition(fieldName, "Next Month");

            string whereLateThisMonthCondition = GetDateFieldWhereCondition(fieldName, "Later This Month");

            string whereEarlyThisMonthCondition = GetDateFieldWhereCondition(fieldName, "Earlier This Month");

            string whereLastMonthCondition = GetDateFieldWhereCondition(fieldName, "Last Month");

            string whereTwoMonthsAgoCondition = GetDateFieldWhereCondition(fieldName, "Two Months Ago");

            string whereThreeMonthsAgoCondition = GetDateFieldWhereCondition(fieldName, "Three Months Ago");

            string whereOlderCondition = GetDateFieldWhereCondition(fieldName, "Older");

            var whereFutureCondition = GetDateFieldWhereCondition(fieldName, "Future");

            var whereThreeMonthsFromNowCondition = GetDateFieldWhereCondition(fieldName, "Three Months from now");

            var whereTwoMonthsFromNowCondition = GetDateFieldWhereCondition(fieldName, "Two Months from now");

            // The CASE picks the first matching WHEN, so order matters: empty first, then furthest
            // future to oldest past; a date matching no bucket yields NULL and is dropped by the
            // outer "IS NOT NULL" filter.
            return string.Format(@"  
            Case 
                WHEN {0} THEN ''              
                WHEN {1} THEN 'Future'
                WHEN {2} THEN 'Three Months from now'
                WHEN {3} THEN 'Two Months from now'
                WHEN {4} THEN 'Next Month'
                WHEN {5} THEN 'Later This Month'               
                WHEN {6} THEN 'Earlier This Month'
                WHEN {7} THEN 'Last Month'
                WHEN {8} THEN 'Two Months Ago'
                WHEN {9} THEN 'Three Months Ago'
                WHEN {10} THEN 'Older'
                END as {11}
            ",
            whereThisMonthCondition,
            whereFutureCondition,
            whereThreeMonthsFromNowCondition,
            whereTwoMonthsFromNowCondition,
            whereNextMonthCondition,
            whereLateThisMonthCondition,
            whereEarlyThisMonthCondition,
            whereLastMonthCondition,
            whereTwoMonthsAgoCondition,
            whereThreeMonthsAgoCondition,
            whereOlderCondition,
            fieldName);
        }

        /// <summary>
        /// Builds the week counterpart: with no empty WHEN, NULL dates and dates beyond three weeks
        /// either side give NULL here and are dropped, so only the month half supplies the blank
        /// bucket.
        /// </summary>
        private string GetCasesForDateFieldByWeek(string fieldName)
        {
            // These labels differ from all month labels, so when both halves are unioned the
            // dictionary keeps them as separate entries.
            string whereTodayCondition = GetDateFieldWhereCondition(fieldName, "Today");
            string whereTomorrowCondition = GetDateFieldWhereCondition(fieldName, "Tomorrow");
            string whereYesterdayCondition = GetDateFieldWhereCondition(fieldName, "Yesterday");

            string whereThisWeekSunday = GetDateFieldWhereCondition(fieldName, "Sunday");
            string whereThisWeekMonday = GetDateFieldWhereCondition(fieldName, "Monday");
            string whereThisWeekTuesday = GetDateFieldWhereCondition(fieldName, "Tuesday");
            string whereThisWeekWednesday = GetDateFieldWhereCondition(fieldName, "Wednesday");
            string whereThisWeekThursday = GetDateFieldWhereCondition(fieldName, "Thursday");
            string whereThisWeekFriday = GetDateFieldWhereCondition(fieldName, "Friday");
            string whereThisWeekSaturday = GetDateFieldWhereCondition(fieldName, "Saturday");

            string whereNextWeekCondition = GetDateFieldWhereCondition(fieldName, "Next Week");
            var whereLastWeek = GetDateFieldWhereCondition(fieldName, "Last Week");
            var whereTwoWeeksAgo = GetDateFieldWhereCondition(fieldName, "Two Weeks Ago");
            var whereThreeWeeksAgo = GetDateFieldWhereCondition(fieldName, "Three Weeks Ago");

            var whereThreeWeeksFromNow = GetDateFieldWhereCondition(fieldName, "Three Weeks from now");
            var whereTwoWeeksFromNow = GetDateFieldWhereCondition(fieldName, "Two Weeks from now");

            // Order matters here too: the forward week buckets and Tomorrow/Today/Yesterday are
            // tested before the weekday names, so a date that is both today and this week's
            // Tuesday is labelled "Today", not "Tuesday".
            return string.Format(@"  
            Case             
                WHEN {0} THEN 'Three Weeks from now'
                WHEN {1} THEN 'Two Weeks from now'
                WHEN {2} THEN 'Next Week'
                WHEN {3} THEN 'Tomorrow'
                WHEN {4} THEN 'Today'
                WHEN {5} THEN 'Yesterday'
                WHEN {6} THEN 'Sunday'
                WHEN {7} THEN 'Monday'
                WHEN {8} THEN 'Tuesday'
                WHEN {9} THEN 'Wednesday'
                WHEN {10} THEN 'Thursday'
                WHEN {11} THEN 'Friday'
                WHEN {12} THEN 'Saturday'
                WHEN {13} THEN 'Last Week'
                WHEN {14} THEN 'Two Weeks Ago'
                WHEN {15} THEN 'Three Weeks Ago'               
                END as {16}
            ",
            whereThreeWeeksFromNow,
            whereTwoWeeksFromNow,
            whereNextWeekCondition,
            whereTomorrowCondition,
            whereTodayCondition,
            whereYesterdayCondition,
            whereThisWeekSunday,
            whereThisWeekMonday,
            whereThisWeekTuesday,
            whereThisWeekWednesday,
            whereThisWeekThursday,
            whereThisWeekFriday,
            whereThisWeekSaturday,

            whereLastWeek,
            whereTwoWeeksAgo,
            whereThreeWeeksAgo,
            fieldName);
        }

        /// <summary>
        /// For date fields the value is a bucket label turned into a range test; otherwise it is an
        /// equality test on the COALESCE of the field, with the value always quoted as a string
        /// literal, e.g. "(COALESCE(Status,'') = 'Open' )".
        /// </summary>
        private string GetFieldWhereCondition(string fieldName, string fieldValue, IEnumerable<Metadata> metadata)
        {
            string whereCondition = "";
            // A name with no matching metadata skips the date, Yes/No and numeric handling and is
            // compared as text.
            Metadata metadataPatameter = metadata.FirstOrDefault(x => x.Name == fieldName);

            if (metadataPatameter != null && metadataPatameter.FieldType.ToLower().IndexOf("date") >= 0)
            {
                whereCondition = GetDateFieldWhereCondition(fieldName, fieldValue);
            }
            else
            {
                // Non-custom Yes/No and Logical fields are stored as Y/N, so display values are
                // mapped back before comparing.
                if (!fieldName.StartsWith("Custom") && metadataPatameter != null)
                {
                    if (metadataPatameter.FieldType == FieldTypes.Logical.ToString()
                        || metadataPatameter.FieldType == FieldTypes.YesNo.ToString())
                    {
                        if (fieldValue == "Yes")
                        {
                            fieldValue = "Y";
                        }
                        else if (fieldValue == "No")
                        {
                            fieldValue = "N";
                        }
                    }
                }

                var customWhereCondition = "";
                if (fieldName.StartsWith("Custom") && metadataPatameter != null)
                {
                    // For custom Logical fields, "No" also matches NULL, in line with how
                    // GetValuesForGroupingFromDb folds blanks into "No".
                    if (metadataPatameter.FieldType == FieldTypes.Logical.ToString() && fieldValue == "No")
                    {
                        // Traced for a custom Logical field CustomA with value "No":
                        // "(COALESCE(CustomA,'') = 'No' OR CustomA IS NULL)".
                        customWhereCondition = string.Format("OR {0} IS NULL", fieldName);
                    }
                }

                // Must match the default used when the same field is grouped, so a bucket shown as
                // 0 or '' selects the rows that produced it.
                string defaultValue = "''";
                if (metadataPatameter != null && metadataPatameter.FieldType.ToLower().IndexOf("numeric") >= 0)
                {
                    defaultValue = "0";
                }
                whereCondition = string.Format("(COALESCE({0},{1}) = '{2}' {3})", fieldName, defaultValue, fieldValue, customWhereCondition);
            }

            return whereCondition;
        }

        /// <summary>
        /// Builds the filter for a level whose value is blank: date fields use the null-or-empty
        /// date test, other fields compare their COALESCE with the default, e.g. a numeric Estimate
        /// gives "COALESCE(Estimate,0) =0".
        /// </summary>
        private string GetWhereConditionForEmptyField(string fieldName, IEnumerable<Metadata> metadata)
        {
            Metadata customMetadata = metadata.FirstOrDefault(x => x.Name == fieldName);

            string whereCondition = "";
            if (customMetadata != null && customMetadata.FieldType.ToLower().IndexOf("date") >= 0)
            {
                whereCondition = GetDateFieldWhereCondition(fieldName, "");
            }
            else
            {
                string defaultValue = "''";
                if (customMetadata != null && customMetadata.FieldType.ToLower().IndexOf("numeric") >= 0)
                {
                    defaultValue = "0";
                }

                // Matches nulls and empty values (or 0 for numeric fields) through the same
                // COALESCE default used in grouping.
                whereCondition = string.Format("COALESCE({0},{1}) ={2}", fieldName, defaultValue, defaultValue);
            }

            return whereCondition;
        }

        /// <summary>
        /// Reads each row's first column as the group value and its second as the count, relying on
        /// row order matching the SELECT order; values and counts are both stored as strings.
        /// </summary>
        private Dictionary<object, object> GetValuesForGroupingFromDb(IEnumerable<Metadata> metadata, string sqlQuery)
        {
            Dictionary<object, object> result = new Dictionary<object, object>();
            _customSqlRepository.RunSqlAndDoActionForRows(sqlQuery, (row, columns) =>
                        {
                    // Empty rows add nothing and leave the dictionary unchanged.
                    if (row == null || !row.Any())
                    {
                        return;
                    }

                    // For custom Logical fields, "N", "No" and blank rows all end up in one "No"
                    // entry whose counts are added together.
                    if (row.ElementAt(0).Key.StartsWith("Custom")
                        && metadata.FirstOrDefault(x => x.Name == row.ElementAt(0).Key && x.FieldType == FieldTypes.Logical.ToString()) != null)
                    {
                        string customField = string.Empty;
                                if (row.ElementAt(0).Value.ToString() == "N" || row.ElementAt(0).Value.ToString() == "No"
                                    || string.IsNullOrWhiteSpace(row.ElementAt(0).Value.ToString()))
                                {
                                    customField = "No";
                                }

                                if (!string.IsNullOrWhiteSpace(customField))
                                {
                            string countCustomFieldgString = string.Empty;
                                    // Traced: an "N" row with count 3 followed by a blank row with
                                    // count 2 leaves one entry "No" = "5".
                                    if (result.TryGetValue("No", out object otherCount))
                                    {
                                        int otherCountRes;
                                        // Counts are parsed back from strings; a value that fails
                                        // to parse counts as 0.
                                        int.TryParse(otherCount.ToString(), out otherCountRes);
                                        int customFieldCountInt;
                                        int.TryParse(row.ElementAt(1).Value.ToString(), out customFieldCountInt);

                                        countCustomFieldgString = (otherCountRes + customFieldCountInt).ToString() ;
                                    }
                                    // With no earlier "No" entry, the row's own count is used as
                                    // it is.
                                    if(string.IsNullOrWhiteSpace(countCustomFieldgString))
                            {
                                countCustomFieldgString = row.ElementAt(1).Value.ToString();
                            }

                                    // The old total is removed before adding because
                                    // Dictionary.Add throws on an existing key.
                                    if (result.ContainsKey("No"))
                                    {
                                        result.Remove("No");
                                    }

                                    result.Add(customField, countCustomFieldgString);

                                    return;
                                }
                            }

                    // Only the first row for each value is kept; later duplicates of the same
                    // value are ignored.
                    if (!result.ContainsKey(row.ElementAt(0).Value.ToString()))
                            {
                                string val;
                                // Yes/No and Logical values show as "Yes" only for Y or Yes;
                                // anything else, blank included, shows as "No".
                                if (metadata.FirstOrDefault(x => x.Name == row.ElementAt(0).Key && (x.FieldType == FieldTypes.Logical.ToString() || x.FieldType == FieldTypes.YesNo.ToString())) != null)
                                {
                                    // For custom Logical fields this path only sees values not
                                    // folded above, such as "Y", which are then labelled "Yes".
                                    if (row.ElementAt(0).Value.ToString() == "Y" || row.ElementAt(0).Value.ToString() == "Yes")
                                    {
                                        val = "Yes";
                                    }
                                    else
                                    {
                                        val = "No";
                                    }
                                }
                                else
                                {
                                    val = row.ElementAt(0).Value.ToString();
                                }

                        // After mapping, different raw values can share a label, e.g. "N" and ""
                        // in a Yes/No field both become "No"; only the first count is kept here,
                        // unlike the custom Logical path, which adds them.
                        if (!result.ContainsKey(val))
                        {
                            result.Add(val, row.ElementAt(1).Value.ToString());
                        }
                            }
                        });
            // Keys are group labels and values are counts as strings; callers receive an empty
            // dictionary when no row was returned.
            return result;
        }
    }
}
