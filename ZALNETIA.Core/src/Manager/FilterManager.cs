/*
 * Turns stored filter definitions into T-SQL WHERE-clause text and keeps filters and their items
 * in storage. The id-based GetFilterString loads a matching filter and its items in Seq order,
 * then hands them to the item-based overload. That overload turns each item into one predicate: it
 * reads grid metadata for the field type, turns dates into day values shifted by the user and
 * server timezone offsets, maps lookup captions to stored values, and wraps notes, linkages, test
 * steps, test run items and NbrLinked counts in subqueries. Items are joined using their own
 * parentheses and And/Or text. When no filter applies, the result is the always-true "1=1".
 * IsConditionsValid tests the generated text by running a one-row query, and SaveFilterItems
 * replaces all items of a filter at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;
using System.Text;
using System.Text.RegularExpressions;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Wraps the base manager passed to the constructor for Filter entities keyed by int, and adds
    /// filter-item handling and SQL generation on top of it.
    /// </summary>
    public class FilterManager : ManagerDecoratorBase<Filter, int>, IFilterManager
    {
        #region Fields

        private readonly IFilterRepository _filterRepository;
        private readonly IFilterItemRepository _filterItemRepository;
        private readonly IPersonManager _personManager;
        private readonly IValidationManager _validationManager;
        /// <summary>
        /// Holds per-entity grid column metadata, read without a user (UserId 0), which supplies
        /// field types, column numbers and the DropDownSQL of lookup fields.
        /// </summary>
        private readonly IMetadataRepository _metadataRepository;
        /// <summary>
        /// Quick forms are looked up by FormName equal to an entity code, and supply the
        /// primary-key name, table name and default where clause used for notes subqueries.
        /// </summary>
        private readonly IQuickFormRepository _quickFormRepository;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly IUnicodeConverter _unicodeConverter;
        /// <summary>
        /// Supplies the user's timezone offset by code and the current time adjusted by an offset,
        /// both used when date values and date columns are converted.
        /// </summary>
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        /// <summary>
        /// Resolves relative date tokens such as "3 days ago" against a base time;
        /// DateTime.MinValue is treated as "not recognised".
        /// </summary>
        private readonly IDateTokenConverter _dateTokenConverter;
        private readonly ICustomFieldManager _customFieldManager;
        private readonly IMetadataManager _metadataManager;
        #endregion

        #region ctor

        /// <summary>
        /// Stores each dependency as given, without null checks, so a missing dependency shows up
        /// only when a member that uses it runs.
        /// </summary>
        public FilterManager(IManagerContract<Filter, int> baseManager, IFilterRepository filterRepository,
            IFilterItemRepository filterItemRepository, IPersonManager personManager, IValidationManager validationManager
            , IMetadataRepository metadataRepository, IQuickFormRepository quickFormRepository
            , IPreferenceManager preferenceManager, IDynamicManagerFactory dynamicManagerFactory, IUnicodeConverter unicodeConverter
            , IDateTimeFormattedHelper dateTimeFormattedHelper, IDateTokenConverter dateTokenConverter, ICustomFieldManager customFieldManager, IMetadataManager metadataManager)
            : base(baseManager)
        {
            _filterRepository = filterRepository;
            _filterItemRepository = filterItemRepository;
            _personManager = personManager;
            _validationManager = validationManager;
            _metadataRepository = metadataRepository;
            _quickFormRepository = quickFormRepository;
            _preferenceManager = preferenceManager;
            _dynamicManagerFactory = dynamicManagerFactory;
            _unicodeConverter = unicodeConverter;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _dateTokenConverter = dateTokenConverter;
            _customFieldManager = customFieldManager;
            _metadataManager = metadataManager;
        }

        #endregion

        /// <summary>
        /// Supplies no entity predicate to the decorator base class, so this manager adds no
        /// restriction of its own on Filter queries.
        /// </summary>
        protected override Expression<Func<Filter, bool>> Filter
        {
            get { return null; }
        }

        /// <summary>
        /// Removes every FilterItem whose FilterId matches first, then the filter itself through
        /// the base manager, so no items are left pointing at a deleted filter.
        /// </summary>
        public override void Remove(int entityId)
        {
            _filterItemRepository.Remove(x => x.FilterId == entityId);
            base.Remove(entityId);
        }

        public IEnumerable<Filter> GetFilters(string entityCode, int projId, int deptId, int userId)
        {
            // Passes straight through to the repository; the items of the filters are not loaded
            // here.
            return _filterRepository.GetFilters(entityCode, projId, deptId, userId);
        }

        public IEnumerable<Filter> GetFiltersWithFilterItems(string entityCode, int projId, int deptId, int userId)
        {
            var filters = _filterRepository.GetFilters(entityCode, projId, deptId, userId).ToList();

            // Loads the items for all listed filters in a single query and groups them in memory,
            // instead of querying once per filter; an empty filter list gives an empty id list, so
            // no items match.
            var allValidFilterItems = _filterItemRepository.GetCollection(x => filters.Select(f => f.Id).Contains(x.FilterId)).ToList();

            foreach (var filter in filters)
            {
                // Each filter gets only its own items, sorted by Seq, which is the order
                // GetFilterString relies on when it joins the conditions with And/Or.
                filter.FilterItems =
                    allValidFilterItems.Where(x => x.FilterId == filter.Id).OrderBy(x => x.Seq).ToList();
            }

            return filters;
        }

        public Filter GetWithFilterItems(int filterId)
        {
            var entity = Get(filterId);

            // Items are sorted by Seq so the caller gets them in the order they will be joined
            // into SQL.
            var filterItems = _filterItemRepository.GetCollection(x => x.FilterId == filterId).OrderBy(x => x.Seq);

            entity.FilterItems = filterItems.ToList();

            return entity;
        }

        public string GetFilterString(int filterId, string entityCode, int projId, int deptId, int userId)
        {
            // Same as the overload below, with no table alias on the field names.
            return GetFilterString(filterId, entityCode, projId, deptId, userId, null);
        }

        /// <summary>
        /// Returns "1=1" when filterId is 0, when no filter matches, when the entity codes differ,
        /// or when the filter has no items. A filter matches only within the same department, and
        /// only when its project is 0, equals projId, or the caller passes projId 0. For example, a
        /// filter with ProjectId 5 matches a caller with projId 0 or 5, but a caller with projId 7
        /// gets "1=1".
        /// </summary>
        public string GetFilterString(int filterId, string entityCode, int projId, int deptId, int userId, string fieldPrefix)
        {
            if (filterId != 0)
            {
                var filter = _filterRepository.GetCollection(x =>
                    x.Id == filterId && x.DeptId == deptId &&
                    (x.ProjectId == 0 || x.ProjectId == projId ||
                     projId == 0)).FirstOrDefault();

                if (filter != null)
                {
                    // An empty entityCode, or a Dashboard or HomePage caller, may apply a filter
                    // of any entity; any other caller whose code differs (ignoring case) from the
                    // filter's EntityCode gets the neutral "1=1" instead of conditions on columns
                    // that its entity may not have.
                    if (!string.IsNullOrEmpty(entityCode) &&
                        !string.Equals(EntityCode.Dashboard.ToString(), entityCode,
                            StringComparison.CurrentCultureIgnoreCase) &&
                        !string.Equals(EntityCode.HomePage.ToString(), entityCode,
                            StringComparison.CurrentCultureIgnoreCase) &&
                        !string.Equals(filter.EntityCode, entityCode, StringComparison.CurrentCultureIgnoreCase))
                        return "1=1";

                    var filterItems = _filterItemRepository.GetCollection(x => x.FilterId == filterId)
                        .OrderBy(x => x.Seq);

                    // Only a filter with at least one item produces conditions, and the stored
                    // filter.EntityCode is used rather than the caller's code, which may have been
                    // Dashboard or HomePage.
                    if (filterItems.Any())
                        return GetFilterString(filterItems, filter.EntityCode, projId, deptId, userId, fieldPrefix);
                }
            }

            return "1=1";
        }

        public string GetFilterString(IEnumerable<FilterItem> filterItems, string entityCode, int projId, int deptId, int userId)
        {
            // Same as the overload below, with no table alias on the field names.
            return GetFilterString(filterItems, entityCode, projId, deptId, userId, null);
        }

        public string GetFilterString(IEnumerable<FilterItem> filterItems, string entityCode, int projId, int deptId, int userId, string fieldPrefix)
        {
            // A non-blank prefix becomes an alias qualifier; for example "T" turns [Status] into
            // T.[Status]. A blank or null prefix adds nothing.
            var fieldprefix = (!string.IsNullOrWhiteSpace(fieldPrefix)) ? fieldPrefix + "." : string.Empty;

            // The current person is loaded once per call and used both for the &UserName token and
            // for the user's timezone code.
            var person = _personManager.Get(userId);
            var userTimezoneCode = person.TimeZoneCode;
            var userTimezoneOffset = _dateTimeFormattedHelper.GetTzCodeOffset(userTimezoneCode);
            // Gives the server's UTC offset in hours, for example -5 for a server five hours
            // behind UTC; it is used below together with the user's offset to shift date columns.
            var serverTimezoneOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes / 60;

            var filterString = new StringBuilder();

            // Gets the primary-key column of the entity's quick form, or an empty string when
            // there is none; it stands in for the NotesAll and LinkagesTitle pseudo-fields and is
            // used in the NbrLinked count subquery.
            string pkName = GetPKName(entityCode);

            // Traceability metadata is loaded on demand, at most once per call, and only when an
            // NbrLinked item appears.
            List<Metadata> lstTraceabilityFields = null;

            foreach (var filterItem in filterItems)
            {
                //fix for field = &UserName 
                var filterValue = filterItem.Value;
                // The token is replaced by the current person's name, so a filter saved as "equals
                // &UserName" follows whoever runs it.
                if (filterValue.Contains("&UserName"))
                    filterValue = filterValue.Replace("&UserName", person.PersonName);

                // The condition is trimmed and lowercased so that it can match the lowercase case
                // labels of the switch below, such as "exactly matches =".
                var condition = filterItem.Condition.Trim().ToLower();
                // The four slots are field, operator prefix, value and suffix; for example
                // ("[Status]", "= '", "Open", "'") gives "[Status] = 'Open'".
                const string FilterFormat = "{0} {1}{2}{3}";
                var filterTemplate = string.Empty;
                var joiner = string.Empty;
                var strField = filterItem.FieldName;
                // These pseudo-fields stand for the record key; SaveFilterItems normally rewrites
                // them when saving, and this covers items that still carry the old names.
                if (strField == "LinkagesTitle" || strField == "NotesAll")
                    strField = pkName;
                // Keeps the original field name for test-step and test-run-item items, because
                // strField is renamed to a view column and the original name is needed again when
                // the subquery is built.
                var fieldName = string.Empty;
                var isTestStep = false;

                // Because it is declared inside the loop, it is null at the check below for every
                // item, so the metadata query runs once for each filter item.
                Dictionary<string, int> dicFieldTypes = null;

                #region 'Special field filters'

                if (filterItem.Caption == "Notes (All)")
                {
                    // Notes (All) uses the bracketed key column as the join column, with ] doubled
                    // (a]b becomes [a]]b]), and compares the Notes description column, aliased D,
                    // in the notes subquery built further down.
                    joiner = $"[{strField.Replace("]", "]]")}]";
                    strField = "D.[Description]";
                }
                else if (filterItem.Caption.StartsWith("Linkages:"))
                {
                    // For a caption such as "Linkages: Title", the compared column becomes
                    // "Title", evaluated inside View_LinkedItems, while joiner keeps the bracketed
                    // key column that is matched against FKId.
                    joiner = $"[{strField.Replace("]", "]]")}]";
                    strField = filterItem.Caption.Replace("Linkages:", string.Empty).Trim();
                }
                else if (entityCode == "TestsAdHoc" || entityCode == "TestSetsAdHoc" || entityCode == "Tests")
                {
                    // For the test entities, step-level field names are mapped to column names of
                    // View_TestSteps, and isTestStep sends the condition into the TestId subquery
                    // further down.
                    if (strField == "StepCreatedBy" || strField == "StepDateCreated" || strField == "StepDateUpdated" ||
                        strField == "ExpectedResult" || strField == "Steps" || strField == "TestStepId" ||
                        strField == "StepUpdatedBy" || strField == "Critical" || strField == "StepCritical" ||
                        strField == "TestExpectedResult" || strField == "TestSteps")
                    {
                        joiner = strField;
                        fieldName = strField;
                        // Two names can map to one column; for example StepCritical and Critical
                        // both become IsStoppedOnFail, and TestStepId reaches the default case and
                        // keeps its name.
                        switch (strField)
                        {
                            case "StepCreatedBy":
                                strField = "CreateUserName";
                                break;
                            case "Critical":
                            case "StepCritical":
                                strField = "IsStoppedOnFail";
                                break;
                            case "StepDateCreated":
                                strField = "DateCreated";
                                break;
                            case "StepDateUpdated":
                                strField = "DateUpdated";
                                break;
                            case "ExpectedResult":
                            case "TestExpectedResult":
                                strField = "ExpectedResult";
                                break;
                            case "Steps":
                            case "TestSteps":
                                strField = "Step";
                                break;
                            case "StepUpdatedBy":
                                strField = "UserName";
                                break;
                            default:
                                strField = "TestStepId";
                                break;
                        }
                        isTestStep = true;
                    }
                }
                else if (entityCode == $"{EntityCode.Test}")
                {
                    // Items whose name starts with EntityCode.TestRunItem followed by a dash are
                    // compared against the stripped column in View_TestRunItems; fieldName keeps
                    // the prefixed name so the subquery can be chosen later.
                    var testRunItemFilterPrefix = $"{EntityCode.TestRunItem}-";
                    if (strField.StartsWith(testRunItemFilterPrefix))
                    {
                        fieldName = strField;
                        strField = strField.Replace(testRunItemFilterPrefix, string.Empty);
                    }
                }

                #endregion

                if (dicFieldTypes == null)
                {
                    // Codes starting with "Lists-" read metadata under the code without that
                    // prefix, and columns with ColNbr up to 35 are named generically, so ColNbr 8
                    // becomes "Field8". Codes starting with "Persons" read the "Users" metadata.
                    var blnIsList = entityCode.StartsWith("Lists-");
                    var gridsEntityCode = blnIsList ? entityCode.Replace("Lists-", string.Empty) : entityCode;
                    if (entityCode.StartsWith("Persons")) gridsEntityCode = "Users";
                    // Only metadata of this project without a user (UserId 0) counts. ToDictionary
                    // throws ArgumentException if two rows end up with the same name.
                    dicFieldTypes = _metadataRepository.GetCollection(x => x.EntityCode == gridsEntityCode && x.ProjectId == projId && x.UserId == 0).ToList().Select(
                        grid => {
                            var name = grid.Name;
                            if (blnIsList && grid.ColNbr <= 35)
                            {
                                name = $"Field{grid.ColNbr}";
                            }
                            return new KeyValuePair<string, int>(name, grid.IntFieldType);
                        }).ToDictionary(x => x.Key, x => x.Value);
                }

                int fieldType;
                // A field with no metadata row counts as Text, so it gets none of the date
                // handling or useUnicode wrapping below unless its name or value looks like a
                // date.
                if (dicFieldTypes.ContainsKey(strField))
                    fieldType = dicFieldTypes[strField];
                else
                    fieldType = (int) FieldType.Text;


                var isFilterValueReplacedByDate = false;
                // For date fields, the value is marked as a date when it is a known relative
                // phrase, contains " from now" or " ago", or parses as a date in the current
                // culture; marked values are later written as MM/dd/yyyy.
                if (fieldType == (int) FieldType.Date || fieldType == (int) FieldType.DateTime)
                {
                    if (new List<string>
                    {
                        "Beginning of this quarter",
                        "Beginning of this week",
                        "Beginning of this year",
                        "End of April",
                        "End of August",
                        "End of December",
                        "End of February",
                        "End of January",
                        "End of July",
                        "End of June",
                        "End of March",
                        "End of May",
                        "End of November",
                        "End of October",
                        "End of September",
                        "End of this month",
                        "End of this quarter",
                        "End of this week",
                        "End of this year",
                        "Beginning of this month",
                        "Beginning of September",
                        "Beginning of October",
                        "Beginning of November",
                        "Beginning of May",
                        "Beginning of March",
                        "Beginning of June",
                        "Beginning of July",
                        "Beginning of January",
                        "Beginning of February",
                        "Beginning of December",
                        "Beginning of August",
                        "Beginning of April",
                        "6 days ago",
                        "5 days ago",
                        "4 weeks ago",
                        "4 days ago",
                        "30 Days From Now",
                        "3 weeks ago",
                        "3 days ago",
                        "2 weeks ago",
                        "2 days ago",
                        "1 week ago",
                        "1 day ago",
                        "Today",
                        "Yesterday"
                    }.Contains(filterValue, StringComparer.CurrentCultureIgnoreCase) ||
                        filterValue.Contains(" from now") || filterValue.Contains(" ago"))
                    {
                        isFilterValueReplacedByDate = true;
                    }
                    else
                    {
                        DateTime currentDate;
                        isFilterValueReplacedByDate = DateTime.TryParse(filterValue, out currentDate);
                    }

                    // A "contains" on a date compares against the column text in style 101
                    // (mm/dd/yyyy), so the typed value is converted from the user's preferred date
                    // format to that form; if it cannot be converted, the original text is kept.
                    if (condition == "contains")
                    {
                        var dateFormat = _preferenceManager.GetDateFormat(userId);
                        var convertedDate = GetStandardDateFromField(filterValue, dateFormat);
                        if (!string.IsNullOrEmpty(convertedDate))
                            filterValue = convertedDate;
                    }
                }

                // Stored conditions may write angle brackets as square brackets and may carry HTML
                // codes; for example "not equal []" becomes "not equal <>", and ConvertHtmlCodes
                // then decodes the rest so the text can match the switch labels.
                condition = condition.Replace("[", "<").Replace("]", ">");
                condition = condition.ConvertHtmlCodes();

                // Every field except Notes (All), which is already D.[Description], is put in
                // brackets with ] doubled.
                if (filterItem.Caption != "Notes (All)")
                    strField = $"[{strField.Replace("]", "]]")}]";

                // apply prefix on field, except those filter items having 'Notes(All)' and 'Linkages'
                // as these field are not getting used in an expression. e.g. Exists Query causing the error.
                if (filterItem.Caption != "Notes (All)" && !filterItem.Caption.StartsWith("Linkages:") && !isTestStep)
                    strField = fieldprefix + strField;

                // The NULL, NULLS, SPACE and SPACES markers skip date conversion entirely; NULL is
                // rewritten further down.
                if (filterValue != "NULL" && filterValue != "NULLS" && filterValue != "SPACE" && filterValue != "SPACES")
                {
                    // Date handling is triggered by the field name (starting or ending with
                    // "Date", or a custom field containing "Date") or by a value marked as a date,
                    // even when the metadata type is not Date.
                    if ((filterItem.FieldName.StartsWith("Date") ||
                         filterItem.FieldName.EndsWith("Date") ||
                         (filterItem.FieldName.Contains("(Custom ") && filterItem.FieldName.Contains("Date"))) ||
                        isFilterValueReplacedByDate)
                    {
                        // CCExpireDate on DeptApps is left as a plain value and gets no date
                        // conversion.
                        if (filterItem.FieldName != "CCExpireDate" || entityCode != "DeptApps")
                        {
                            //if this is a custom field or field containing "Field :" ex: Field8, convert the string to a date datatype
                            if (Regex.IsMatch(strField, "Custom[0-9]{1,2}") ||
                                Regex.IsMatch(strField, "Field[0-9]{1,2}"))
                            {
                                // Custom and FieldNN columns may hold non-date text, so ISDATE
                                // swaps such values for the fixed literal '01-01-1800' before
                                // converting. Style 101 gives mm/dd/yyyy text, which "contains"
                                // compares with LIKE; other conditions cast that text back to
                                // DateTime, so comparisons work on whole days.
                                if (condition == "contains")
                                {
                                    strField =
                                        "Convert(varchar, CASE WHEN ISDate(" + strField +
                                        ") = 0  THEN '01-01-1800' ELSE " + strField + " END,101)";
                                }
                                else
                                {
                                    strField =
                                        "CAST(Convert(varchar, CASE WHEN ISDate(" + strField +
                                        ") = 0  THEN '01-01-1800' ELSE " + strField + " END,101) AS DateTime)";
                                }
                            }
                            else
                            {
                                //else, this is just another date field. Standardize the date to mm/dd/yyyy datatime
                                if (condition == "contains")
                                {
                                    // Ordinary date columns are shifted by (user offset minus
                                    // server offset) hours and then cut to the day with style 101.
                                    // For example, a server at -5 and a user at +2 give
                                    // DATEADD(hour, 7, ...).
                                    strField =
                                        "Convert(varchar, DATEADD(hour, " +
                                        (-Convert.ToDouble(serverTimezoneOffset) + Convert.ToInt32(userTimezoneOffset)) +
                                        ", CONVERT(DATETIME, " + strField +
                                        ")),101)";
                                }
                                else
                                {
                                    strField =
                                        "CAST(Convert(varchar, DATEADD(hour, " +
                                        (-Convert.ToDouble(serverTimezoneOffset) + Convert.ToInt32(userTimezoneOffset)) +
                                        ", CONVERT(DATETIME, " + strField +
                                        ")),101) AS DateTime)";
                                }
                            }

                            // Only comparison conditions (=, <>, >, <, and so on) turn the value
                            // into a date literal; the pattern conditions keep the text that was
                            // prepared above.
                            if (condition != "begins with" && condition != "ends with" && condition != "contains" &&
                                condition != "does not contain")
                            {
                                // The literal getdate() is replaced by the application server's
                                // local time, not by SQL's own clock.
                                if (filterValue == "getdate()")
                                {
                                    filterValue = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                                }
                                else
                                {
                                    DateTime dateValue;
                                    // Text that DateTime cannot parse, such as "2 weeks ago", is
                                    // resolved by the token converter against the
                                    // timezone-adjusted current time; an unrecognised token gives
                                    // DateTime.MinValue and is replaced by the fixed value
                                    // 01/01/1800.
                                    if (!DateTime.TryParse(filterValue, out dateValue))
                                    {
                                        var isoDate = _dateTimeFormattedHelper.GetDateTimeUsingTzOffset(DateTime.Now);
                                        var isoDateValue = _dateTokenConverter.Convert(isoDate, filterValue, true, "");

                                        if (isoDateValue == DateTime.MinValue)
                                            filterValue = "01/01/1800";
                                        else
                                            filterValue = isoDateValue.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                                    }
                                }

                                // Marked date values become MM/dd/yyyy, which matches the
                                // day-level field expression; other parseable values become the
                                // compact yyyyMMdd form. Values that do not parse are left as they
                                // are.
                                if (isFilterValueReplacedByDate)
                                {
                                    DateTime dt;
                                    if (
                                        DateTime.TryParse(filterValue, out dt))
                                    {
                                        filterValue = dt.ToString("MM/dd/yyyy",
                                            CultureInfo.InvariantCulture);
                                    }
                                }
                                else
                                {
                                    DateTime dt;
                                    if (
                                        DateTime.TryParse(filterValue, out dt))
                                    {
                                        filterValue = dt.ToString("yyyyMMdd",
                                            CultureInfo.InvariantCulture);
                                    }
                                }
                            }
                        }
                    }
                }

                // convert nulls or blanks

                if (filterValue == "NULL" || string.Equals(filterValue, "(Blank)", StringComparison.CurrentCultureIgnoreCase))
                {
                    // NULL and (Blank) both become a quoted empty string, and the field becomes
                    // ISNULL(CAST(... as varchar(MAX)), ''), so null and blank rows compare the
                    // same; the exact-match branch recognises the "''''" value and the ISNULL(
                    // prefix.
                    filterValue = "''''";
                    strField = "ISNULL(CAST(" + strField + " as varchar(MAX)), '')";
                }

                bool useUnicode;
                // useUnicode marks the text-like and numeric types that get the Description cast,
                // AvgRunTime or HTML-stripping wrappers, and forces quoted literals in the >, >=,
                // <, <= comparisons.
                switch (fieldType)
                {
                    case (int) FieldType.Numeric:
                    case (int) FieldType.RTF:
                    case (int) FieldType.EmailAddress:
                    case (int) FieldType.WebAddress:
                    case (int) FieldType.ComboBox:
                    case (int) FieldType.Memo:
                    case (int) FieldType.Currency:
                    case (int) FieldType.Decimal:
                        useUnicode = true;
                        break;

                    // Lookup captions are mapped to stored values, returned as a quoted list such
                    // as 'Open' becoming '1'. Because the mapping already applied "contains" to
                    // the captions, the condition becomes an exact match on the returned values.
                    case (int) FieldType.DropDownSQLLookUp:
                        useUnicode = false;
                        filterValue = this.CorrectValueForComboBoxSQLLookUpField(filterValue, filterItem.FieldName, condition, entityCode, projId);
                        if (condition == "contains")
                            condition = "exactly matches =";
                        break;

                    case (int) FieldType.DropDownSQLLookUpSub:
                        useUnicode = false;
                        filterValue = this.CorrectValueForComboBoxSQLLookUpSubField(filterValue, filterItem.FieldName, condition, entityCode, projId);
                        if (condition == "contains")
                            condition = "exactly matches =";
                        break;
                    default:
                        useUnicode = false;
                        break;
                }

                if (useUnicode)
                {
                    // Description is cast to varchar(MAX) before comparing. The formatted run time
                    // is computed from AvgRunTime, with 0 for null, using the same alias prefix.
                    // Email and web values are compared after dbo.StripHtmlTags.
                    if (strField.EndsWith("[Description]"))
                        strField = "Cast(" + strField + " as varchar(MAX))";

                    if (strField.EndsWith("[AvgRunTimeFormated]"))
                        strField = $"dbo.ConvertSeconds(ISNULL({fieldprefix}[AvgRunTime], 0))";

                    if (fieldType == (int)FieldType.EmailAddress || fieldType == (int)FieldType.WebAddress)
                        strField = $"dbo.StripHtmlTags({strField})";
                }

                #region "Traceability filters"

                // NbrLinked fields, except on TestRun, are replaced by a count of linked rows.
                // Substring(9) drops the nine-letter "NbrLinked" prefix, so NbrLinkedDefects links
                // to "Defects", with "Lists-" added in front when the metadata has a non-zero
                // ListManagerId.
                if (filterItem.FieldName.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) &&
                    entityCode.ToEntityCode() != EntityCode.TestRun)
                {
                    if (lstTraceabilityFields == null)
                        lstTraceabilityFields =
                            _metadataManager.GetTraceabilityFields(entityCode.ToEntityCode()).ToList();

                    Metadata traceabilityObject =
                        lstTraceabilityFields.FirstOrDefault(x => x.Name == filterItem.FieldName);
                    if (traceabilityObject != null)
                    {
                        string strEntity = filterItem.FieldName.Substring(9);
                        if ((traceabilityObject.ListManagerId ?? 0) != 0)
                            strEntity = "Lists-" + strEntity;

                        strField =
                            $"(SELECT COUNT(LinkId) FROM View_LinkedItems WHERE ProjId = {projId} AND FKId = {pkName} AND EntityCode = '{entityCode}' AND LinkedEntityCode = '{strEntity}')";
                    }
                }

                #endregion

                switch (condition)
                {
                    case "belongs to":
                        // The value is either a single value or a quoted list like 'Web','Mobile'.
                        // The outer quotes are stripped and "','" is normalised to "', '" before
                        // splitting. Each part matches itself or any child path below it, for
                        // example ([F] = 'Web' OR [F] LIKE 'Web/%').
                        if (filterValue.Contains("', ") || filterValue.Contains("','"))
                        {
                            var parts = filterValue.Substring(1, filterValue.Length - 2).Replace("','", "', '").Split(new[] { "', '" }, StringSplitOptions.None).ToList();
                            filterTemplate = $"({string.Join(" OR ", parts.Select(x => $"({strField} = '{x.Replace("'", "''")}' OR {strField} LIKE '{ConvertStringToPattern(x)}/%')"))})";
                        }
                        else
                        {
                            if (filterValue.StartsWith("'") && filterValue.EndsWith("'"))
                                filterValue = filterValue.Substring(1, filterValue.Length - 2);
                            var escapedValue = filterValue.Replace("'", "''");
                            filterTemplate = $"({strField} = '{escapedValue}' OR {strField} LIKE '{ConvertStringToPattern(filterValue)}/%')";
                        }
                        break;
                    case "exactly matches =":
                        if (filterValue.Contains("', ") || filterValue.Contains("','"))
                        {
                            // TwoColumnDropDownSQLLookUpSub joins all parts into one literal, so
                            // 'a', 'b' gives [F] = 'a, b'. Any other type gets [F] IN ('a', 'b').
                            if (fieldType == (int) FieldType.TwoColumnDropDownSQLLookUpSub)
                            {
                                var parts = filterValue.Substring(1, filterValue.Length - 2).Replace("','", "', '")
                                    .Split(new[] {"', '"}, StringSplitOptions.None).Select(valuePart => valuePart.Replace("'", "''")).ToList();
                                filterTemplate = string.Format(FilterFormat, strField, "= '", string.Join(", ", parts), "'");
                                // An empty part in the list, for example from '', 'x', adds an
                                // ISNULL check so blank and null rows also match.
                                if (parts.Any(x => string.IsNullOrWhiteSpace(x) || x == "''"))
                                    filterTemplate = $"({filterTemplate} OR ISNULL(CAST({strField} as varchar(MAX)), '') = '')";
                            }
                            else
                            {
                                var parts = filterValue.Substring(1, filterValue.Length - 2).Replace("','", "', '")
                                    .Split(new[] {"', '"}, StringSplitOptions.None).Select(valuePart => string.Format("'{0}'", valuePart.Replace("'", "''"))).ToList();
                                filterTemplate = string.Format(FilterFormat, strField, "IN (", string.Join(", ", parts), ")");
                                if (parts.Any(x => string.IsNullOrWhiteSpace(x) || x == "''"))
                                    filterTemplate = $"({filterTemplate} OR ISNULL(CAST({strField} as varchar(MAX)), '') = '')";
                            }
                        }
                        else
                        {
                            // check for space or empty '', used as first item in list.
                            if (string.IsNullOrWhiteSpace(filterValue) || filterValue == "''''")
                            {
                                // When the field is already wrapped in ISNULL from the (Blank) or
                                // NULL rewrite, a plain = '' is enough; otherwise both blank and
                                // NULL are tested.
                                if (strField.StartsWith("ISNULL("))
                                    filterTemplate = $"{strField} = ''";
                                else
                                    filterTemplate = $"({strField} = '' OR {strField} is NULL)";
                            }
                            else
                            {
                                if (filterValue.StartsWith("'") && filterValue.EndsWith("'"))
                                    filterValue = filterValue.Substring(1, filterValue.Length - 2);

                                // For Boolean fields, Yes or Y matches 'Yes' and 'Y'; any other
                                // value matches 'No', 'N', blank or NULL.
                                if (fieldType == (int) FieldType.Boolean)
                                {
                                    if (filterValue == "Yes" || filterValue == "Y")
                                        filterTemplate = string.Format(FilterFormat, strField, "IN (", "'Yes','Y'",
                                            ")");
                                    else
                                    {
                                        filterTemplate = string.Format(FilterFormat, strField, "IN (", "'No','N', ''",
                                            ")");
                                        filterTemplate = $"({filterTemplate} OR {strField} IS NULL)";
                                    }
                                }
                                else
                                    filterTemplate = string.Format(FilterFormat, strField, "= '",
                                        filterValue.Replace("'", "''"), "'");
                            }
                        }
                        // The quoted placeholders become column references, so the item compares
                        // against the row's own AssignedToName or OwnerName column instead of a
                        // literal.
                        if (filterTemplate.Contains("'&AssignedToName'"))
                            filterTemplate = filterTemplate.Replace("'&AssignedToName'", "[AssignedToName]");

                        if (filterTemplate.Contains("'&OwnerName'"))
                            filterTemplate = filterTemplate.Replace("'&OwnerName'", "[OwnerName]");
                        break;

                    case "choose from list =":
                        filterTemplate = string.Format(FilterFormat, strField, "= '", filterValue.Replace("'", "''"), "'");
                        break;

                    case "not equal <>":
                        // Doubled quotes are collapsed first. Here a list is detected only by "',
                        // " with a space. In the single-value branch every quote is removed, not
                        // just the outer pair, once the value is wrapped in quotes.
                        filterValue = filterValue.Replace("''", "'");
                        if (filterValue.Contains("', "))
                        {
                            var parts = filterValue.Substring(1, filterValue.Length - 2).Replace("','", "', '")
                                .Split(new[] {"', '"}, StringSplitOptions.None).Select(valuePart => string.Format("'{0}'", valuePart.Replace("'", "''"))).ToList();
                            filterTemplate = string.Format(FilterFormat, strField, "NOT IN (", string.Join(", ", parts), ")");
                        }
                        else
                        {
                            if (filterValue.StartsWith("'") && filterValue.EndsWith("'"))
                                filterValue = filterValue.Replace("'", string.Empty);

                            if (fieldType == (int) FieldType.Boolean)
                            {
                                if (filterValue == "Yes" || filterValue == "Y")
                                    filterTemplate = string.Format(FilterFormat, strField, "NOT IN (", "'Yes','Y'",
                                        ")");
                                else
                                {
                                    filterTemplate = string.Format(FilterFormat, strField, "NOT IN (", "'No','N', ''",
                                        ")");
                                    filterTemplate = $"({filterTemplate} AND {strField} IS NOT NULL)";
                                }
                            }
                            else
                                filterTemplate = string.Format(FilterFormat, strField, "<> '",
                                    filterValue.Replace("'", "''"), "'");
                        }

                        // Rows where the field is NULL are added on purpose, so "Closed" gives
                        // ([F] <> 'Closed' OR [F] IS NULL).
                        filterTemplate = $"({filterTemplate} OR {strField} IS NULL) ";
                        
                        if (filterTemplate.Contains("'&AssignedToName'"))
                            filterTemplate = filterTemplate.Replace("'&AssignedToName'", "[AssignedToName]");

                        if (filterTemplate.Contains("'&OwnerName'"))
                            filterTemplate = filterTemplate.Replace("'&OwnerName'", "[OwnerName]");
                        break;

                    case "choose from list <>":
                        filterTemplate = string.Format(FilterFormat, strField, "<> '", filterValue.Replace("'", "''"), "'");
                        break;

                    case "greater than >":
                        int iResult;
                        // The value goes unquoted only when useUnicode is false and it parses as
                        // an int (for example [Id] > 5); otherwise it is quoted. iResult, declared
                        // here, is shared by the next three cases because a switch block forms one
                        // scope.
                        filterTemplate = (useUnicode == false && int.TryParse(filterValue, out iResult))
                            ? string.Format(FilterFormat, strField, "> ", filterValue, string.Empty)
                            : string.Format(FilterFormat, strField, "> '", filterValue.Replace("'", "''"), "'");
                        break;

                    case "greater or equal >=":
                        filterTemplate = (useUnicode == false && int.TryParse(filterValue, out iResult))
                            ? string.Format(FilterFormat, strField, ">= ", filterValue, string.Empty)
                            : string.Format(FilterFormat, strField, ">= '", filterValue.Replace("'", "''"), "'");
                        break;

                    case "less than <":
                        filterTemplate = (useUnicode == false && int.TryParse(filterValue, out iResult))
                            ? string.Format(FilterFormat, strField, "< ", filterValue, string.Empty)
                            : string.Format(FilterFormat, strField, "< '", filterValue.Replace("'", "''"), "'");
                        break;

                    case "less or equal <=":
                        filterTemplate = (useUnicode == false && int.TryParse(filterValue, out iResult))
                            ? string.Format(FilterFormat, strField, "<= ", filterValue, string.Empty)
                            : string.Format(FilterFormat, strField, "<= '", filterValue.Replace("'", "''"), "'");
                        break;

                    case "begins with":
                        // ConvertStringToPattern escapes the LIKE wildcards and quotes in the
                        // value, so only the % added here acts as a wildcard.
                        filterTemplate = string.Format(FilterFormat, strField, "like '", ConvertStringToPattern(filterValue), "%'");
                        break;

                    case "ends with":
                        filterTemplate = string.Format(FilterFormat, strField, "like '%", ConvertStringToPattern(filterValue), "'");
                        break;

                    case "contains":
                        filterTemplate = string.Format(FilterFormat, strField, "like '%", ConvertStringToPattern(filterValue), "%'");
                        break;

                    case "does not contain":
                        // For linkages, the inner test stays a positive LIKE; the negation is
                        // applied further down with NOT IN over the linked rows.
                        if (filterItem.Caption.StartsWith("Linkages:"))
                            filterTemplate = string.Format(FilterFormat, strField, "like '%", ConvertStringToPattern(filterValue), "%'");
                        else
                        {
                            filterTemplate = string.Format(FilterFormat, strField, "not like '%",
                                ConvertStringToPattern(filterValue), "%'");
                        }

                        break;

                    case "is empty":
                        filterTemplate = $"({strField} = '' OR {strField} is NULL)";
                        break;

                    case "is not empty":
                        filterTemplate = $"({strField} <> '' AND {strField} is NOT NULL)";
                        break;

                    default:
                        // An unknown condition produces no predicate, yet the item still adds its
                        // parentheses and And/Or text further down.
                        filterTemplate = string.Empty;
                        break;
                }

                if (!string.IsNullOrEmpty(filterTemplate))
                {
                    // For Notes (All), when the quick form's default where clause contains
                    // "ProjId=&ProjId", the key is matched through a join of the form's table and
                    // Notes limited to this project; otherwise, or without a quick form, an EXISTS
                    // subquery on Notes by FKId and EntityCode is used.
                    if (filterItem.Caption == "Notes (All)")
                    {
                        var qfEntity =
                            _quickFormRepository.GetCollection(x => x.FormName == entityCode).FirstOrDefault();
                        if (qfEntity != null)
                        {
                            if (qfEntity.DefaultWhereClause.Contains("ProjId=&ProjId"))
                            {
                                filterTemplate = fieldprefix + joiner + " IN (select D.FKId from " + qfEntity.TableName +
                                                 " B JOIN Notes D ON D.FKId = B." + joiner + " AND D.EntityCode='" +
                                                 entityCode + "' and " + "(" + filterTemplate + ")" +
                                                 " Where B.ProjId=" + projId +
                                                 ")";
                            }
                            else
                            {
                                filterTemplate = "exists(select * from Notes D Where FKId = " + fieldprefix + joiner +
                                                 " AND EntityCode='" + entityCode + "' " +
                                                 "And (" + filterTemplate + "))";
                            }
                        }
                        else
                        {
                            filterTemplate = "exists(select * from Notes D Where FKId = " + fieldprefix + joiner +
                                             " AND EntityCode='" + entityCode + "' " +
                                             "And (" + filterTemplate + "))";
                        }
                    }
                    else if (filterItem.Caption.StartsWith("Linkages:"))
                    {
                        if (condition == "does not contain")
                        {
                            // The key column is matched against FKId values in View_LinkedItems
                            // for this entity and project, with NOT IN for "does not contain".
                            filterTemplate = fieldprefix + joiner +
                                             " NOT IN (SELECT DISTINCT FKId FROM View_LinkedItems WHERE (" +
                                             filterTemplate + ") " +
                                             "AND EntityCode='" + entityCode + "' AND ProjId=" + projId + ")";
                        }
                        else
                        {
                            filterTemplate = fieldprefix + joiner +
                                             " IN (SELECT DISTINCT FKId FROM View_LinkedItems WHERE (" + filterTemplate +
                                             ") " +
                                             "AND EntityCode='" + entityCode + "' AND ProjId=" + projId + ")";
                        }
                    }
                    else if (isTestStep)
                    {
                        // isTestStep is only set for these entity codes and field names, so this
                        // check holds whenever it is reached; the outer column becomes the
                        // prefixed, bracketed original field name, which is matched against TestId
                        // values from View_TestSteps.
                        if (entityCode == "TestsAdHoc" || entityCode == "TestSetsAdHoc" || entityCode == "Tests")
                        {
                            if (fieldName == "StepCreatedBy" || fieldName == "StepDateCreated" ||
                                fieldName == "StepDateUpdated" || fieldName == "ExpectedResult" ||
                                fieldName == "Steps" || fieldName == "TestStepId" || fieldName == "StepUpdatedBy" ||
                                fieldName == "Critical" || fieldName == "StepCritical" ||
                                fieldName == "TestExpectedResult" || fieldName == "TestSteps")
                            {
                                strField = fieldprefix + "[" + fieldName + "]";
                            }
                        }

                        filterTemplate = strField +
                                         " IN (SELECT DISTINCT TestId FROM View_TestSteps WHERE (" + filterTemplate +
                                         ") AND ProjId=" + projId +
                                         ")";
                    }
                    else if (entityCode == $"{EntityCode.Test}")
                    {
                        string testRunItemFilterPrefix = $"{EntityCode.TestRunItem}-";
                        // fieldName is empty for ordinary items, so only test-run-item fields are
                        // turned into a key IN (...) subquery over View_TestRunItems.
                        if (fieldName.StartsWith(testRunItemFilterPrefix))
                            filterTemplate = $"{pkName} IN (SELECT {EntityCode.TestRun}Id FROM View_TestRunItems WHERE ({filterTemplate}))";
                    }
                }

                // Applies only to custom date templates (the '01-01-1800' CAST form) that contain
                // the item's And/Or text followed by a newline: the template is rebuilt from that
                // point with an added condition excluding the fixed date.
                if (filterTemplate.Contains("CAST(Convert(varchar") && filterTemplate.Contains("01-01-1800") &&
                    filterTemplate.IndexOf(" " + filterItem.AndOr + " " + Environment.NewLine,
                        StringComparison.Ordinal) > -1)
                {
                    filterTemplate = "(" +
                                     filterTemplate.Substring(
                                         filterTemplate.IndexOf(" " + filterItem.AndOr + " " + Environment.NewLine,
                                             StringComparison.Ordinal)) + " and " + strField + " <> '01-01-1800')" +
                                     filterItem.AndOr +
                                     " " + Environment.NewLine;
                }

                // Comparisons with the literal 'NULL' become real null tests; for example [F] =
                // 'NULL' becomes [F] IS NULL.
                filterTemplate = filterTemplate.Replace(" = 'NULL'", " IS NULL");
                filterTemplate = filterTemplate.Replace(" <> 'NULL'", " IS NOT NULL");

                // Each item adds its opening parenthesis, predicate, closing parenthesis and then
                // its AndOr, except for the last item. For example, two items with AndOr "and" and
                // parentheses around the pair give ([S] = 'x' and [P] = 'y').
                filterString.AppendFormat("{0}{1}{2} {3} ", new object[]
                {filterItem.ParenthesisBegin, filterTemplate, filterItem.ParenthesisEnd,
                    filterItem == filterItems.LastOrDefault() ? string.Empty : filterItem.AndOr});
            }

            // An empty item list returns an empty string. A single Replace pass turns each pair of
            // spaces into one, so a run of three spaces becomes two.
            return filterString.ToString().Replace("  ", " ");
        }

        /// <summary>
        /// Escapes LIKE metacharacters by putting them in brackets and doubles quotes. "[" is
        /// replaced first so the brackets added afterwards are not escaped again; for example 50%_a
        /// becomes 50[%][_]a.
        /// </summary>
        private string ConvertStringToPattern(string value)
        {
            var result = value
                .Replace("[", "[[]")
                .Replace("_", "[_]")
                .Replace("%", "[%]")
                .Replace("'", "''");

            return result;
        }

        /// <summary>
        /// Checks the conditions by generating the SQL and running a one-row query through the
        /// entity's dynamic manager, using a lambda entity =&gt; Sql.CustomWhere(filterString). Any
        /// exception while building or running the query returns false. A missing manager throws
        /// before the try block, so that exception reaches the caller.
        /// </summary>
        public bool IsConditionsValid(IEnumerable<FilterItem> filterItems, string entityCode, int projId, int deptId, int userId)
        {
            var manager = _dynamicManagerFactory.Create(entityCode.ToEntityCode());
            if (manager == null)
                throw new Exception(
                    $"Failed to get DynamicManager for EntityCode '{entityCode.ToEntityCode()}'.");

            try
            {
                var filterString = GetFilterString(filterItems, entityCode, projId, deptId, userId);
                var entityType = entityCode.ToEntityCode().GetEntityType();

                var parameter = Expression.Parameter(entityType, "entity");
                var where = Expression.Call(typeof(Sql), "CustomWhere", null, Expression.Constant(filterString));
                var lambda = Expression.Lambda(typeof(Func<,>).MakeGenericType(entityType, typeof(bool)), where, parameter);

                manager.GetCollection(lambda, new ZALNETIA.Common.PagingParams() { Limit = 1 });
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public IEnumerable<FilterItem> GetFilterItems(int filterId)
        {
            // Unlike GetWithFilterItems, the items come back unsorted.
            return _filterItemRepository.GetCollection(x => x.FilterId == filterId);
        }

        /// <summary>
        /// Replaces all items of the filter: existing rows are deleted first, then the given items
        /// are added. Only the first NotesAll item and the first LinkagesTitle item are renamed to
        /// the primary-key column. The renaming relies on filterItems returning the same instances
        /// on every enumeration, as a list does.
        /// </summary>
        public void SaveFilterItems(int filterId, IEnumerable<FilterItem> filterItems, string entityCode)
        {
            _filterItemRepository.Remove(x => x.FilterId == filterId);

            string pkName = GetPKName(entityCode);

            if (filterItems.Any(x => x.FieldName == "NotesAll"))
                filterItems.First(x => x.FieldName == "NotesAll").FieldName = pkName;
            
            if (filterItems.Any(x => x.FieldName == "LinkagesTitle"))
                filterItems.First(x => x.FieldName == "LinkagesTitle").FieldName = pkName;

            // An empty sequence leaves the filter with no items, after which the id-based
            // GetFilterString returns "1=1".
            if (filterItems.Any())
                _filterItemRepository.Add(filterItems);
        }

        #region 'Private functions'

        
        /// <summary>
        /// used for combobox items with params
        /// </summary>
        public string CorrectValueForComboBoxSQLLookUpField(string value, string fieldName, string condition, string entityCode, int projId)
        {
            // The lookup field is found by exact name among the project's metadata rows without a
            // user; without it, the value is returned unchanged. Each part of the value, single or
            // a quoted list, is compared case-insensitively with the captions (a substring test
            // for "contains", equality otherwise), and the Value of every match is added in
            // quotes. For example, 'Open', 'Closed' with captions Open→1 and Closed→2 gives '1',
            // '2'; when nothing matches, the original value is returned.
            var customField = _metadataRepository.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projId && x.UserId == 0).FirstOrDefault(g => g.Name == fieldName);
            if (customField == null)
                return value;

            var comboBoxItemList = _customFieldManager.GetLookUpValues(customField.DropDownSQL).ToList();

            var listItemStrings = new List<string>();
            if (value.Contains("', ") || value.Contains("','"))
            {
                listItemStrings = value.Substring(1, value.Length - 2).Replace("','", "', '").Split(new[] { "', '" }, StringSplitOptions.None).Select(valuePart => valuePart.Replace("'", "''")).ToList();
            }
            else
            {
                listItemStrings.Add(value);
            }

            var sb = new StringBuilder();
            foreach (var item in listItemStrings)
            {
                Predicate<Combobox> p = null;
                var lowerValue = item.ToLower();

                if (condition == "contains")
                {
                    p = x => x.Caption.ToLower().Contains(lowerValue);
                }
                else
                {
                    p = x => x.Caption.ToLower() == lowerValue;
                }
                var retVal = comboBoxItemList.FindAll(p);

                if (retVal.Any())
                {
                    if (sb.Length != 0)
                        sb.Append(", ");

                    for (int count = 0; count < retVal.Count; count++)
                    {
                        sb.Append(string.Format("'{0}'", retVal[count].Value));
                        if (count != retVal.Count - 1)
                            sb.Append(", ");
                    }
                }
            }
            if (sb.Length != 0)
                return sb.ToString();
            else
                return value;
        }

       
        /// <summary>
        /// used for combobox items with subparams
        /// </summary>
        public string CorrectValueForComboBoxSQLLookUpSubField(string fieldValue, string fieldName, string condition, string entityCode, int projId)
        {
            // Works like the field version above, but reads sub-lookup values and matches them
            // hierarchically through FindValuesFromComoboxListEqualsFieldValue, starting with an
            // empty parent caption.
            var customField = _metadataRepository.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projId && x.UserId == 0).FirstOrDefault(g => g.Name == fieldName);
            if (customField == null)
                return fieldValue;

            var comboBoxItemList = _customFieldManager.GetSubLookUpValues(customField.DropDownSQL).ToList();

            var listItemStrings = new List<string>();
            if (fieldValue.Contains("', ") || fieldValue.Contains("','"))
            {
                listItemStrings = fieldValue.Substring(1, fieldValue.Length - 2).Replace("','", "', '").Split(new[] { "', '" }, StringSplitOptions.None).Select(valuePart => valuePart.Replace("'", "''")).ToList();
            }
            else
            {
                listItemStrings.Add(fieldValue);
            }


            var sb = new StringBuilder();

            foreach (var item in listItemStrings)
            {
                var valuesFound = FindValuesFromComoboxListEqualsFieldValue("", item, condition, comboBoxItemList);
                if (valuesFound.Any())
                {
                    if (sb.Length != 0)
                        sb.Append(", ");

                    for (int count = 0; count < valuesFound.Count; count++)
                    {
                        sb.Append(string.Format("'{0}'", valuesFound[count]));
                        if (count != valuesFound.Count - 1)
                            sb.Append(", ");
                    }
                }
            }
            if (sb.Length != 0)
                return sb.ToString();
            else
                return fieldValue;
        }

        /// <summary>
        /// Walks the tree depth-first. Nested captions are compared as lowercase "parent/child"
        /// paths, so the value "hardware/disk" matches the child Disk under Hardware. Because
        /// &amp;&amp; binds tighter than ||, an equal path always matches, and a substring match
        /// counts only for "contains". Values are returned in the order they are visited.
        /// </summary>
        private List<string> FindValuesFromComoboxListEqualsFieldValue(string caption, string fieldValue, string condition, List<Combobox> comboboxList)
        {
            var result = new List<string>();
            var lowerValue = fieldValue.Trim().ToLower();
            string captionValue;
            foreach (var combobox in comboboxList)
            {
                if (string.IsNullOrEmpty(caption))
                    captionValue = combobox.Caption.Trim().ToLower();
                else
                    captionValue = string.Format("{0}/{1}", caption, combobox.Caption.Trim().ToLower());

                var isValueFound = false;
                if (condition == "contains" && captionValue.Contains(lowerValue) || captionValue == lowerValue)
                    isValueFound = true;

                if (isValueFound)
                    result.Add(combobox.Value);

                if (combobox.Items != null && combobox.Items.Any())
                    result.AddRange(FindValuesFromComoboxListEqualsFieldValue(captionValue, fieldValue, condition, combobox.Items));

                captionValue = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Returns the PKName of the quick form whose FormName equals the entity code, or an empty
        /// string when no such form exists.
        /// </summary>
        private string GetPKName(string entityCode)
        {
            var pkName = string.Empty;

            var qfEntity = _quickFormRepository.GetCollection(x => x.FormName == entityCode).FirstOrDefault();
            if (qfEntity != null)
                pkName = qfEntity.PKName;

            return pkName;
        }

        /// <summary>
        /// Turns typed date text into MM/dd/yyyy, or into an empty string when it cannot. Weekday
        /// abbreviations are removed anywhere in the text. Bracketed values are parsed by DateTime.
        /// Day-first user formats are split by hand, and everything else goes to DateTime.TryParse.
        /// Years outside 1900 to 2500 give an empty string.
        /// </summary>
        private string GetStandardDateFromField(string currentValue, string dateFormat)
        {
            //if its empty return back the same value
            if (string.IsNullOrEmpty(currentValue))
                return currentValue;

            //if current value contains Mon,Tue,Wed,Thu,Fri,Sat or Sun then remove those values
            currentValue = currentValue.Replace("Mon", string.Empty);
            currentValue = currentValue.Replace("Tue", string.Empty);
            currentValue = currentValue.Replace("Wed", string.Empty);
            currentValue = currentValue.Replace("Thu", string.Empty);
            currentValue = currentValue.Replace("Fri", string.Empty);
            currentValue = currentValue.Replace("Sat", string.Empty);
            currentValue = currentValue.Replace("Sun", string.Empty);
            currentValue = currentValue.Trim();

            //check if value is surrounded by brackets and remove those, if it is not a date then there is no date present for the record
            if (currentValue.StartsWith("[") && currentValue.EndsWith("]"))
            {
                //strip the brackets
                currentValue = currentValue.Replace("[", string.Empty);
                currentValue = currentValue.Replace("]", string.Empty);

                DateTime tryDate;
                if (DateTime.TryParse(currentValue, out tryDate))
                {
                    currentValue = tryDate.ToString("MM/dd/yyyy");
                    // Dates that parse but fall outside the 1900 to 2500 range are treated as no
                    // date.
                    if (tryDate.Year < 1900 || tryDate.Year > 2500)
                    {
                        currentValue = string.Empty;
                    }
                }
                else
                {
                    currentValue = string.Empty;
                }
            }
            else
            {
                // Only these day-first preference formats are taken apart by hand; all other
                // formats go to DateTime.TryParse with the current culture.
                if (dateFormat == "dd/mm/yyyy" || dateFormat == "dd-mm-yyyy" || dateFormat == "ddd dd/mm/yyyy" || dateFormat == "ddd dd-mm-yyyy" || dateFormat == "dd-Jan-yyyy" || dateFormat == "ddd dd-Jan-yyyy")
                {
                    //since the date format is backwards, we need to convert the standardized date to what we expect
                    var month = "";
                    var day = "";
                    var year = "";
                    var beginYear = false;
                    var beginMonth = false;

                    //loop thru each character of the date to parse it into the day, month, and year
                    for (var loopCount = 0; loopCount < currentValue.Length; loopCount++)
                    {
                        // The first dash or slash ends the day and the second ends the month;
                        // later separators are skipped, and all remaining characters go into the
                        // year. For example, 05-Jan-<year> splits into day "05", month "Jan" and
                        // the year digits.
                        var item = currentValue.Substring(loopCount, 1);

                        // when a slash or dash is encountered in the date it is either the beginning of the month or year
                        if (item == "-" | item == "/")
                        {
                            if (beginMonth == false)
                            {
                                beginMonth = true;
                            }
                            else if (beginYear == false)
                            {
                                beginYear = true;
                            }
                        }
                        else
                        {
                            //if the beginning of the month and year have not been given parse the values into those variables
                            if (beginMonth == false)
                                day = day + item;
                            else if (beginYear == false)
                                month = month + item;
                            else
                                year = year + item;
                        }
                    }

                    // if there is a day, month, and year, convert the date to the standardized format
                    if (!string.IsNullOrEmpty(month) && !string.IsNullOrEmpty(day) && !string.IsNullOrEmpty(year))
                    {
                        DateTime tryDate;
                        // The parts are put back together month first and parsed exactly,
                        // accepting numeric, abbreviated or full month names in the current
                        // culture; for example Jan/05/<year> matches MMM/d/yyyy.
                        if (DateTime.TryParseExact((month + "/" + day + "/" + year), new[] { "M/d/yyyy", "MMM/d/yyyy", "MMMM/d/yyyy" },
                            CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out tryDate))
                        {
                            currentValue = tryDate.ToString("MM/dd/yyyy");
                            if (tryDate.Year < 1900 || tryDate.Year > 2500)
                            {
                                currentValue = string.Empty;
                            }
                        }
                        else
                            currentValue = "";

                    }
                    else
                        currentValue = "";
                }
                else
                {
                    DateTime tryDate;
                    if (DateTime.TryParse(currentValue, out tryDate))
                    {
                        currentValue = tryDate.ToString("MM/dd/yyyy");
                        if (tryDate.Year < 1900 || tryDate.Year > 2500)
                        {
                            currentValue = string.Empty;
                        }
                    }
                    else
                    {
                        currentValue = string.Empty;
                    }
                }
            }
            //slice the string so we only have the date no matter what date format it is in (also used to filter out any day stamps)
            if (currentValue.Length > 10)
                currentValue = currentValue.Substring(0, 10);

            return currentValue;
        }

        /// <summary>
        /// Decodes four HTML entities, with &amp;amp; handled last so that &amp;amp;lt; becomes
        /// &amp;lt; rather than &lt;.
        /// </summary>
        private string ConvertFromHTMLCharacters(string value)
        {
            value = value.Replace("&quot;", "\"");
            value = value.Replace("&gt;", ">");
            value = value.Replace("&lt;", "<");
            value = value.Replace("&amp;", "&");

            return value;
        }

        #endregion
    }
}
