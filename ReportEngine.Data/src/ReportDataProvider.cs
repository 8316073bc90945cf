/*
 * Builds a ReportData result for a ReportRequest. It first fills the header fields (filter name,
 * release label, project name, date format) and the column list. It then loads the rows from the
 * entity data provider chosen by form name and enriches them in a fixed order: child rows,
 * linked-item counts, custom date formatting, linked items, time-in-status day counts, test custom
 * fields and concatenated notes. Rows are mutated in place through reflection and ExpandoObject
 * bags. Two try blocks turn failures into HasErrors plus an Error message instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;

using ReportEngine.Data.Contracts;
using ReportEngine.Entity;
using ReportEngine.Entity.Enum;
using ReportEngine.Entity.LinkedItems;

using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Contracts.Business;

namespace ReportEngine.Data
{
    /// <summary>
    /// Defines Report Data Provider class.
    /// </summary>
    public class ReportDataProvider : IReportDataProvider
    {
        /// <summary>
        /// Entity data provider selector instance.
        /// </summary>
        private readonly IEntityDataProviderSelector _entityDataProviderSelector;

        /// <summary>
        /// Filter manager instance.
        /// </summary>
        private readonly IFilterManager _filterManager;

        /// <summary>
        /// Project manager instance.
        /// </summary>
        private readonly IProjectManager _projectManager;

        /// <summary>
        /// Release manager instance.
        /// </summary>
        private readonly IReleaseManager _releaseManager;

        /// <summary>
        /// Preference manager instance.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;

        /// <summary>
        /// Unicode converter instance.
        /// </summary>
        private readonly IUnicodeConverter _unicodeConverter;

        /// <summary>
        /// LinkedItem manager instance.
        /// </summary>
        private readonly ILinkedItemManager _linkedItemManager;

        /// <summary>
        /// Link generator instance.
        /// </summary>
        private readonly ILinkGenerator _linkGenerator;

        /// <summary>
        /// Notes manager instance.
        /// </summary>
        private readonly INotesManager _notesManager;

        /// <summary>
        /// Time in Status Repository instance.
        /// </summary>
        private readonly ITimeInStatusDurationRepository _timeInStatusRepository;

        /// <summary>
        /// Test run result repository instance.
        /// </summary>
        private readonly ITestRunResultRepository _testRunResultRepository;

        /// <summary>
        /// Fields params factory instance.
        /// </summary>
        private readonly IFieldsParamsFactory _fieldsParamsFactory;

        /// <summary>
        /// Test run items repository instance.
        /// </summary>
        private readonly ITestRunItemsRepository _testRunItemsRepository;

        /// <summary>
        /// Initializes a new instance of <see cref="ReportDataProvider"/> class.
        /// </summary>
        public ReportDataProvider(
            IEntityDataProviderSelector entityDataProviderSelector,
            IFilterManager filterManager,
            IProjectManager projectManager,
            IReleaseManager releaseManager,
            IPreferenceManager preferenceManager,
            IUnicodeConverter unicodeConverter,
            ILinkedItemManager linkedItemManager,
            ILinkGenerator linkGenerator,
            INotesManager notesManager,
            ITimeInStatusDurationRepository timeInStatusRepository,
            ITestRunResultRepository testRunResultRepository,
            IFieldsParamsFactory fieldsParamsFactory,
            ITestRunItemsRepository testRunItemsRepository)
        {
            // Stores the injected collaborators as given, with no null checks, so a missing
            // dependency only surfaces when the method that uses it runs.
            _entityDataProviderSelector = entityDataProviderSelector;
            _filterManager = filterManager;
            _projectManager = projectManager;
            _releaseManager = releaseManager;
            _preferenceManager = preferenceManager;
            _unicodeConverter = unicodeConverter;
            _linkedItemManager = linkedItemManager;
            _linkGenerator = linkGenerator;
            _notesManager = notesManager;
            _timeInStatusRepository = timeInStatusRepository;
            _testRunResultRepository = testRunResultRepository;
            _fieldsParamsFactory = fieldsParamsFactory;
            _testRunItemsRepository = testRunItemsRepository;
        }

        /// <summary>
        /// Main method for generating report data.
        /// </summary>
        public ReportData GetReportData(ReportRequest reportRequest)
        {
            // Every outcome, including failures, is reported through this object; the method never
            // rethrows.
            ReportData ret = new ReportData();

            // Declared outside the first try so the second block can tell whether provider lookup
            // succeeded; it stays null when the filter is missing, when an earlier step throws, or
            // when the selector finds nothing.
            IEntityDataProvider dataProvider = null;

            try
            {
                // A FilterId of 0 means no filter; any other id must exist, or the method returns
                // at once with only the error set and no columns or rows.
                if (reportRequest.FilterId == 0)
                {
                    ret.FilterName = "(No Filter)";
                }
                else
                {
                    if (!_filterManager.IsExist(reportRequest.FilterId))
                    {
                        ret.HasErrors = true;
                        ret.Error = "Filter does not exist.";
                        return ret;
                    }

                    Filter filter = _filterManager.Get(reportRequest.FilterId);
                    // Filter titles are stored encoded and are decoded here for display.
                    ret.FilterName = _unicodeConverter.Decode(filter.Title);
                }

                // Fixed sentinel ids are turned into labels without a lookup; any other id is
                // fetched, and an unknown release also falls back to "N/A".
                switch (reportRequest.ReleaseId)
                {
                    case 0:
                        ret.Releases = "N/A";
                        break;
                    case 9999997:
                        ret.Releases = "All inactive";
                        break;
                    case 9999998:
                        ret.Releases = "All active";
                        break;
                    case 9999999:
                        ret.Releases = "All";
                        break;
                    default:
                        Release release = _releaseManager.Get(reportRequest.ReleaseId);
                        ret.Releases = release != null ? release.Title : "N/A";
                        break;
                }

                // Several projects collapse to "All projects" only when status fields are off;
                // with status fields the first project's name is shown. An empty ProjectIds list
                // passes 0 to GetProjectName.
                if (reportRequest.ProjectIds.Count > 1 && !reportRequest.WithStatusFields)
                {
                    ret.ProjectName = "All projects";
                }
                else
                {
                    ret.ProjectName = _projectManager.GetProjectName(reportRequest.ProjectIds.FirstOrDefault());
                }

                // The stored preference uses lower-case tokens and is translated through
                // formatDictionary into a .NET pattern, where "mm" would mean minutes. For example
                // "dd/mm/yyyy" becomes "dd/MM/yyyy".
                var dateFormat = _preferenceManager.GetDateFormat(reportRequest.UserId);
                // A failed TryGetValue overwrites dateFormat with null, so blank, unknown or
                // differently cased keys (the dictionary is case-sensitive) all fall back to the
                // default below.
                if (string.IsNullOrWhiteSpace(dateFormat) || !formatDictionary.TryGetValue(dateFormat, out dateFormat))
                {
                    dateFormat = "MM/dd/yyyy";
                }

                ret.DateTimeFormat = dateFormat;

                // The provider chosen here decides both the columns and the row type for the rest
                // of the method.
                dataProvider = _entityDataProviderSelector.GetEntityDataProvider(reportRequest.FormName);

                if (dataProvider == null)
                {
                    throw new ArgumentException(string.Format("No dataProvider for EntityCode {0}", reportRequest.FormName));
                }

                // Columns must be known before rows are loaded, because ProcessSingleItem, the
                // child-row check and the linked-count columns all read ret.ColumnInfos.
                ret.ColumnInfos = dataProvider.GetColumns(reportRequest.ProjectIds, reportRequest.Fields, reportRequest.DeptId, reportRequest.WithStatusFields).ToList();
            }
            catch (Exception ex)
            {
                // Keeps the exception's own message; the second block overwrites it with a generic
                // message if that block also fails.
                ret.HasErrors = true;
                ret.Error = ex.Message;
            }

            // Runs even after a first-block error as long as a provider was found, so a failure
            // inside GetColumns leaves ColumnInfos null for this block.
            try
            {
                if (dataProvider != null)
                {
                    ret.DataList = new List<ReportDataItem>();
                    // ToList forces ProcessSingleItem to run exactly once per row, shifting times
                    // and trimming text before anything else reads the rows.
                    var entitiesData = dataProvider.GetData(
                        reportRequest.ProjectIds,
                        reportRequest.DeptId,
                        reportRequest.FilterId,
                        reportRequest.ReleaseId,
                        reportRequest.UserId,
                        reportRequest.Sorting).Select(item => ProcessSingleItem(item, reportRequest.UserTimeShift, ret.ColumnInfos)).ToList();
                    // Only rows that expose an int Id take part in child rows, linked counts and
                    // the other per-id lookups; other rows are kept but get no enrichment.
                    var entitiesIds = entitiesData.Where(x => x is IIdentifiableEntity<int>).Select(x => ((IIdentifiableEntity<int>)x).Id).ToArray();
                    // Child rows for all parents are fetched in one call, and only when some
                    // column is a child field; the per-row GetSubData overload below picks each
                    // parent's share from this list.
                    var subEntities = ret.ColumnInfos.Any(x => x.IsChildField) ? dataProvider.GetSubData(entitiesIds, ret.ColumnInfos).ToList() : new List<object>();
                    var linkedItems = new List<LinkedItem>();
                    // Linked items are loaded in one query for all row ids, and only when a count
                    // column is requested.
                    if (ret.ColumnInfos.Any(x => x.IsNbrLinkedField))
                    {
                        linkedItems = _linkedItemManager.GetCollection(x => x.EntityCode == dataProvider.EntityCode.ToString() && entitiesIds.Contains(x.FKId)).ToList();
                    }

                    foreach (var item in entitiesData)
                    {
                        var itemWithId = item as IIdentifiableEntity<int>;
                        // Rows without an id get no child rows; child rows pass through the same
                        // time shift and text trimming as parents.
                        var subData = itemWithId == null ? new List<object>() : dataProvider.GetSubData(subEntities, itemWithId.Id);
                        var reportDataItem = new ReportDataItem
                        {
                            Item = item,
                            ChildItems = subData.Select(chItem => ProcessSingleItem(chItem, reportRequest.UserTimeShift, ret.ColumnInfos)).ToList()
                        };

                        // A row without an id compares against a null Id and so matches no linked
                        // items.
                        var currentItemLinkedItems = linkedItems.Where(x => x.FKId == itemWithId?.Id).ToList();
                        if (currentItemLinkedItems.Any())
                        {
                            // Groups by the linked entity code so each count column can take one
                            // group's size.
                            var listedItems = currentItemLinkedItems.GroupBy(x => x.LinkedEntityCode)
                                .ToList();

                            // NbrLinkedItems stays null for rows with no links at all; when a row
                            // has any links, every count column gets an entry, with 0 where no
                            // group matches.
                            reportDataItem.NbrLinkedItems = new ExpandoObject();
                            var expando = reportDataItem.NbrLinkedItems as IDictionary<string, object>;
                            foreach (var nbrColumn in ret.ColumnInfos.Where(x => x.IsNbrLinkedField))
                            {
                                // Matches a column to a group by stripping prefixes: a column
                                // "NbrLinkedBugs" gives "Bugs", and a group key "Lists-X" is
                                // compared as "X".
                                var nbrColumnEntityCode = nbrColumn.PropertyName.Replace("NbrLinked", string.Empty);
                                var files = listedItems.FirstOrDefault(x => x.Key.Replace("Lists-", string.Empty) == nbrColumnEntityCode);
                                expando.Add(nbrColumn.PropertyName, files?.Count() ?? 0);
                            }
                        }

                        ret.DataList.Add(reportDataItem);
                    }

                    // Runs after the rows are built and before the linked-item loaders, rewriting
                    // custom date columns as strings in the user's format.
                    ConvertCustomDates(ret.DataList, ret.ColumnInfos, ret.DateTimeFormat);
                    // Linked items are skipped entirely when status fields are requested, and each
                    // loader adds or replaces the LinkedItems of the rows.
                    if (reportRequest.LinkedItems?.Any() == true && !reportRequest.WithStatusFields)
                    {
                        LoadLinkedItems(dataProvider.EntityCode, reportRequest.ProjectIds.ToArray(), ret.DataList, reportRequest.LinkedItems);
                        // Runs after LoadLinkedItems and appends to the first row's existing list
                        // instead of replacing it.
                        if (reportRequest.ReleaseAdHocReport)
                        {
                            LoadReleaseAdHocLinkedItems(dataProvider.EntityCode, reportRequest.ProjectIds.ToArray(), ret.DataList, reportRequest.LinkedItems);
                        }

                        // For test-run ad hoc reports, choosing test runs as a linked type
                        // attaches each row's step results; a row that has results gets a new
                        // list, so what LoadLinkedItems put there is replaced.
                        if (reportRequest.TestRunAdHocReport)
                        {
                            if (reportRequest.LinkedItems.Any(x => x == EntityCode.TestRuns))
                            {
                                LoadTestRunResultLinkedItems(ret.DataList);
                            }
                        }
                    }

                    // Uses the single ProjectId of the request rather than the ProjectIds list.
                    if (reportRequest.WithStatusFields)
                    {
                        LoadTimeInStatus(ret.DataList, reportRequest.ProjectId, dataProvider.EntityCode, ret.ColumnInfos, reportRequest.UserTimeShift);
                    }

                    // Case-sensitive "Custom" prefix; for test-run reports these names are read
                    // back from the test run items.
                    var customFields = ret.ColumnInfos.Where(x => x.PropertyName.StartsWith("Custom")).Select(x => x.PropertyName).ToList();
                    if (reportRequest.TestRunAdHocReport && customFields.Any())
                    {
                        LoadTestCustomFields(ret.DataList, customFields);
                    }

                    // Notes are concatenated only when the "AllNotes" column is requested; the RTE
                    // preference of the department selects HTML or plain text.
                    if (ret.ColumnInfos.Any(x => x.PropertyName == "AllNotes"))
                    {
                        LoadAllNotes(dataProvider.EntityCode, ret.DataList, ret.DateTimeFormat, dataProvider.GetUseRtePref(reportRequest.DeptId));
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while loading or enriching rows yields this generic message,
                // replacing an earlier error message; rows already added to DataList remain.
                ret.HasErrors = true;
                ret.Error = "Error occures while getting list of entities.";
            }

            return ret;
        }

        private void LoadTestCustomFields(List<ReportDataItem> dataList, List<string> customFields)
        {
            // Expects every row's Item to be a TestRunAdHoc, since the direct cast throws
            // otherwise; rows with no or non-positive TestRunItemId are left out of the lookup.
            var testRunItemsIds = dataList?.Select(x => ((TestRunAdHoc)x.Item).TestRunItemId ?? 0).Where(x => x > 0).Distinct().ToArray();
            // Nothing to load when no row refers to a test run item or no custom column is
            // requested.
            if (testRunItemsIds == null || !testRunItemsIds.Any() || customFields == null || !customFields.Any())
            {
                return;
            }

            // Id is added to the requested fields because the loaded items are matched back to
            // rows by Id below.
            var fieldParams = _fieldsParamsFactory.CreateFieldsParams<TestRunItem>(new List<string>(customFields) { "Id" }).ToList();
            // One query fetches all referenced test run items; the per-row lookup below then runs
            // in memory.
            var testRunItems = _testRunItemsRepository.GetCollection(x => testRunItemsIds.Contains(x.Id), null, null, fieldParams).ToList();
            foreach (var item in dataList)
            {
                var testRunAdhoc = item.Item as TestRunAdHoc;
                if (testRunAdhoc != null)
                {
                    // Rows whose TestRunItemId matches no loaded item keep their custom fields
                    // unchanged.
                    var testRunItem = testRunItems.FirstOrDefault(x => x.Id == testRunAdhoc.TestRunItemId);
                    if (testRunItem != null)
                    {
                        CopyCustomFieldsToTestRunAdHoc(testRunItem, testRunAdhoc);
                    }
                }
            }
        }

        private void CopyCustomFieldsToTestRunAdHoc(CustomSpecificDomainEntityBase copyFrom, TestRunAdHoc copyTo)
        {
            if (copyFrom == null || copyTo == null)
            {
                return;
            }

            var copyFromProperties = copyFrom.GetType().GetProperties();
            var copyToProperties = copyTo.GetType().GetProperties();
            // Walks the names Custom1 to Custom90 and copies a value only when both objects have a
            // property with that name.
            for (int i = 1; i <= 90; i++)
            {
                var copyFromProp = copyFromProperties.FirstOrDefault(x => x.Name == $"Custom{i}");
                var copyToProp = copyToProperties.FirstOrDefault(x => x.Name == $"Custom{i}");
                if (copyFromProp != null && copyToProp != null)
                {
                    // The value is read with "as string", so a non-string source value is written
                    // as null.
                    var copyFromValue = copyFromProp.GetValue(copyFrom) as string;
                    copyToProp.SetValue(copyTo, copyFromValue);
                }
            }
        }

        /// <summary>
        /// Method for loading all notes to data list items.
        /// </summary>
        /// <param name="entityCode">Entity code.</param>
        /// <param name="dataList">Data list.</param>
        /// <param name="dateTimeFormat">Date time format.</param>
        /// <param name="useRte">Value that indicates whether use rte text.</param>
        private void LoadAllNotes(EntityCode entityCode, List<ReportDataItem> dataList, string dateTimeFormat, bool useRte)
        {
            // Row ids are taken once and deduplicated so a single notes query serves every row.
            var fkIds = dataList.Select(x => (x.Item as IIdentifiableEntity<int>)?.Id ?? 0).Where(x => x != 0).Distinct().ToArray();
            // Notes are scoped by the entity code name and by the row ids.
            var notes = _notesManager.GetCollection(x => x.EntityCode == entityCode.ToString() && fkIds.Contains(x.FKId)).ToList();
            foreach (var item in dataList)
            {
                var itemWithNotes = item.Item as IHasAllNotes;
                var itemWithId = item.Item as IIdentifiableEntity<int>;
                if (itemWithNotes != null && itemWithId != null)
                {
                    // Newest first, taken as highest Seq first.
                    var currentItemNotes = notes.Where(x => x.FKId == itemWithId.Id).OrderByDescending(x => x.Seq).ToList();
                    var allNotesSb = new StringBuilder();
                    foreach (var note in currentItemNotes)
                    {
                        var noteHeader = $"{note.DateCreated.ToString(dateTimeFormat)} {note.UserName}";
                        // RTE output is HTML: a bold header of date and user, the description and
                        // a blank HTML line; plain output puts the same parts on separate lines
                        // with a blank line after each note.
                        if (useRte)
                        {
                            allNotesSb.AppendLine($"<b>{noteHeader}</b><br>");
                            allNotesSb.AppendLine($"{note.Description}<br>");
                            allNotesSb.AppendLine("<br>");
                        }
                        else
                        {
                            allNotesSb.AppendLine($"{noteHeader}");
                            allNotesSb.AppendLine(note.Description);
                            allNotesSb.AppendLine(string.Empty);
                        }
                    }

                    // Rows that support AllNotes but have no notes get an empty string rather than
                    // null.
                    itemWithNotes.AllNotes = allNotesSb.ToString();
                }
            }
        }
        /// <summary>
        /// Method for loading time in status items.
        /// </summary>
        /// <param name="dataList">Data list.</param>
        /// <param name="projectId">Project identifier.</param>
        /// <param name="entityCode">Entity code.</param>
        /// <param name="columnInfos">Columns info.</param>
        /// <param name="userTimeShift">User time shift.</param>
        private void LoadTimeInStatus(List<ReportDataItem> dataList, int projectId, EntityCode entityCode, List<ReportColumnInfo> columnInfos, double userTimeShift)
        {
            // Rows without an int id contribute 0, which is dropped; ids are not deduplicated.
            var Ids = dataList.Select(x => (x.Item as IIdentifiableEntity<int>)?.Id ?? 0).Where(x => x != 0).ToList();
            // The status repository keys records by a numeric entity type: 0 is used for Bugs and
            // -1 for every other entity code.
            var entityType = -1;
            if (entityCode == EntityCode.Bugs)
            {
                entityType = 0;
            }

            // The stored durations are refreshed for these ids before they are read, so the query
            // below sees current values; the refresh runs even when no status column is requested.
            _timeInStatusRepository.UpdateTimeInStatusByIds(projectId, entityType, Ids);
            var arrIds = Ids.ToArray();
            var data = _timeInStatusRepository.GetCollection(x => x.ProjectId == projectId && x.EntityType == entityType && arrIds.Contains(x.EntityId)).ToList();
            // Status columns are recognised by the "__TimeIn" prefix; without any, rows get no
            // TimeInStatusItems.
            var statusCols = columnInfos.Where(x => x.PropertyName.StartsWith("__TimeIn")).ToList();
            if (statusCols.Count == 0)
            {
                return;
            }

            foreach (var item in dataList)
            {
                var entityId = (item.Item as IIdentifiableEntity<int>)?.Id ?? 0;
                // Each row gets a bag keyed by column property name whose values are business-day
                // counts.
                item.TimeInStatusItems = new ExpandoObject();
                foreach (var colStatus in statusCols)
                {
                    // A record counts for a column when its lower-cased status equals the column's
                    // StatusCode, or for every record when that code is empty. Times are shifted
                    // into the user's zone, and an open record ends at the current local time.
                    // Frames are sorted by start because GetTimeInStatusDayCounts only compares
                    // each frame with the one before it.
                    var result = GetTimeInStatusDayCounts(
                        data.Where(d => d.EntityId == entityId && (d.StatusCode.ToLower() == colStatus.StatusCode || colStatus.StatusCode.Length == 0)).
                        Select(d => new TimeFrame
                        {
                            DateStart = d.DateStart.AddHours(userTimeShift),
                            DateEnd = d.DateEnd != null ? ((DateTime)d.DateEnd).AddHours(userTimeShift) : DateTime.Now,
                        })
                        .OrderBy(d => d.DateStart)
                        .ToList());

                    ((IDictionary<string, object>)item.TimeInStatusItems).Add(colStatus.PropertyName, result);
                }
            }
        }

        public class Tmp
        {
            public string Steps { get; set; }

            public string ExpectedResult { get; set; }
        }

        /// <summary>
        /// Method for calculating day counts.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <returns>Days count.</returns>
        public static int GetTimeInStatusDayCounts(List<TimeFrame> data)
        {
            // Sums business days over frames in the given order and changes the DateStart of the
            // frames it is passed.
            int resultDays = 0;
            DateTime? lastEndDate = null;
            foreach (var item in data)
            {
                // A frame starting on the calendar day the previous frame ended has its start
                // moved one day later so that day is not counted twice. For example Mon–Tue (2)
                // followed by Tue–Thu (counted as Wed–Thu, 2) gives 4, not 5.
                if (lastEndDate != null && lastEndDate == item.DateStart.Date)
                {
                    item.DateStart = item.DateStart.AddDays(1);
                }
                
                // Overlaps beyond that shared boundary day are not trimmed, so overlapping frames
                // can add the same days more than once.
                resultDays += GetBusinessDaysInFrame(item);
                lastEndDate = item.DateEnd.Date;
            }

            return resultDays;
        }

        /// <summary>
        /// Method that gets business days count in one time frame.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <returns>Business days count.</returns>
        private static int GetBusinessDaysInFrame(TimeFrame data)
        {
            // Only calendar dates count; times of day are dropped, and an end before the start
            // yields 0.
            DateTime start = data.DateStart.Date;
            DateTime end = data.DateEnd.Date;
            if (start > end)
            {
                return 0;
            }

            TimeSpan diff = end - start;
            // Both ends are inclusive, so a frame that starts and ends on the same day spans 1 day
            // before weekends are removed.
            int days = diff.Days + 1;

            // Each full week holds exactly two weekend days, removed at the end; only the leftover
            // partial week needs the weekday checks below.
            int fullWeeks = days / 7;
            if (days > fullWeeks * 7)
            {
                // Renumbers weekdays so Monday is 1 and Sunday is 7, which puts Saturday (6) and
                // Sunday (7) at the top of the range.
                int firstDayOfWeek = (int)start.DayOfWeek == 0 ? 7 : (int)start.DayOfWeek;
                int lastDayOfWeek = (int)end.DayOfWeek == 0 ? 7 : (int)end.DayOfWeek;
                // A partial week that wraps past Sunday is unrolled, e.g. Friday (5) to Monday (1)
                // becomes 5 to 8, so the range covers both weekend days.
                if (lastDayOfWeek < firstDayOfWeek)
                {
                    lastDayOfWeek += 7;
                }

                // Starting on a weekday, reaching 7 or more covers Saturday and Sunday (minus 2)
                // and reaching 6 covers only Saturday (minus 1). Friday to Monday: 4 days minus 2
                // gives 2.
                if (firstDayOfWeek <= 6)
                {
                    if (lastDayOfWeek >= 7)
                    {
                        days -= 2;
                    }
                    else if (lastDayOfWeek >= 6)
                    {
                        days -= 1;
                    }
                }
                else if (firstDayOfWeek <= 7 && lastDayOfWeek >= 7)
                {
                    // Starting on Sunday, only that Sunday falls inside the leftover days, so one
                    // day is removed; Sunday to Sunday gives 1 minus 1, which is 0.
                    days -= 1;
                }
            }

            // Removes two weekend days per full week. Monday to the following Wednesday: 10 days,
            // 1 full week, no partial-week change, 10 minus 2 gives 8.
            days -= fullWeeks + fullWeeks;
            return days;
        }

        private void LoadLinkedItems(EntityCode entityCode, int[] projectIds, List<ReportDataItem> dataList, List<EntityCode> selectedLinkedItems)
        {
            if (selectedLinkedItems == null || !selectedLinkedItems.Any())
            {
                return;
            }

            // Row ids, excluding rows without an int id.
            var fkIds = dataList.Select(x => (x.Item as IIdentifiableEntity<int>)?.Id ?? 0).Where(x => x != 0).ToArray();
            // Base filter: links owned by this entity code whose owner id is one of the rows and
            // whose project is among the requested ones.
            Expression<Func<LinkedItemWithInfo, bool>> linkedExpression = x => x.EntityCode == entityCode.ToString() && fkIds.Contains(x.FKId) && projectIds.Contains(x.ProjectId);
            // Selected linked types are compared by enum name with the stored LinkedEntityCode.
            Expression<Func<LinkedItemWithInfo, bool>> linkedTypesExpression = x => selectedLinkedItems.Select(l => l.ToString()).Contains(x.LinkedEntityCode);
            // Custom list links are stored with a "Lists-" prefix rather than the plain Lists
            // name, so choosing Lists adds a prefix match.
            if (selectedLinkedItems.Any(x => x == EntityCode.Lists))
            {
                linkedTypesExpression = linkedTypesExpression.Or(x => x.LinkedEntityCode.StartsWith("Lists-"));
            }

            // The type filter is combined with the base filter so all conditions hold together.
            linkedExpression = linkedExpression.And(linkedTypesExpression);

            var linkedItems = _linkedItemManager.GetLinkedItemsWithInfo(linkedExpression).ToList();

            // When the entity code has an allowed-link entry, only links to allowed types are
            // kept, and every "Lists-" link is then added back whatever that entry says.
            if (AllowedEntityCodeLinks.AllowedLinks.TryGetValue(entityCode, out var allowedLinks))
            {
                var filteredItems = linkedItems.Where(x => allowedLinks.Contains(EntityCodeUtilities.ToEntityCode(x.LinkedEntityCode))).ToList();
                filteredItems.AddRange(linkedItems.Where(x => IsListsEntityCode(x.LinkedEntityCode)));

                linkedItems = filteredItems;
            }

            foreach (var dataItem in dataList)
            {
                // Every row gets a list, empty if it has no links, which replaces any earlier
                // list.
                dataItem.LinkedItems = new List<IReportLinkedItem>();
                var currentLinkedItems = linkedItems.Where(x => x.FKId == (dataItem.Item as IIdentifiableEntity<int>)?.Id).ToList();
                if (currentLinkedItems.Any())
                {
                    foreach (var item in currentLinkedItems)
                    {
                        // "Lists-…" codes do not parse as an EntityCode and fall through to the
                        // list branch; parsed codes with no case below add nothing.
                        if (Enum.TryParse(item.LinkedEntityCode, out EntityCode linkedEntityCode))
                        {
                            switch (linkedEntityCode)
                            {
                                case EntityCode.Bugs:
                                    // Each linked type maps the generic Field1–Field6 columns to
                                    // its own properties; the same column means different things
                                    // for different types, e.g. Field4 is priority for defects and
                                    // owner for requirements.
                                    dataItem.LinkedItems.Add(new DefectLinkedItem
                                    {
                                        Id = item.LinkedFkId,
                                        Title = item.Title,
                                        StatusCode = item.Field3,
                                        PriorityCode = item.Field4,
                                        AssignedTo = item.Field5,
                                        Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                    });

                                    break;
                                case EntityCode.FunctionalSpecs:
                                    {
                                        dataItem.LinkedItems.Add(new RequirementLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            Title = item.Title,
                                            StatusCode = item.Field3,
                                            OwnerName = item.Field4,
                                            AssignedTo = item.Field5,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                                case EntityCode.ProjectTasks:
                                    {
                                        dataItem.LinkedItems.Add(new ProjectTaskLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            Title = item.Title,
                                            StatusCode = item.Field3,
                                            PctComplete = item.Field4,
                                            AssignedTo = item.Field5,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                                case EntityCode.Contacts:
                                    {
                                        dataItem.LinkedItems.Add(new ContactLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            ContactPerson = item.Field2,
                                            Email = item.Field3,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                                case EntityCode.Tests:
                                    {
                                        dataItem.LinkedItems.Add(new TestLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            Title = item.Title,
                                            StatusCode = item.Field3,
                                            LastRunReleaseName = item.Field4,
                                            LastRunStatus = item.Field5,
                                            AssignedTo = item.Field6,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                                case EntityCode.Releases:
                                    {
                                        dataItem.LinkedItems.Add(new ReleaseLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            FullReleaseName = item.Field1,
                                            StatusCode = item.Field2,
                                            EstStartDate = item.Field3,
                                            EstFinishDate = item.Field4,
                                            OwnerName = item.Field5,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                                case EntityCode.TestSets:
                                    {
                                        dataItem.LinkedItems.Add(new TestSetLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            Title = item.Title,
                                            StatusCode = item.Field3,
                                            LastRunReleaseName = item.Field4,
                                            LastRunStatus = item.Field5,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                                case EntityCode.TestConfigurations:
                                    {
                                        dataItem.LinkedItems.Add(new TestConfigurationLinkedItem
                                        {
                                            Id = item.LinkedFkId,
                                            ConfigurationName = item.Title,
                                            Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                                        });
                                    }

                                    break;
                            }
                        }
                        else if (IsListsEntityCode(item.LinkedEntityCode))
                        {
                            // Custom list links carry only id, title and link.
                            dataItem.LinkedItems.Add(new ListLinkedItem
                            {
                                Id = item.LinkedFkId,
                                Title = item.Title,
                                Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                            });
                        }
                    }
                }
            }
        }

        private void LoadReleaseAdHocLinkedItems(EntityCode entityCode, int[] projectIds, List<ReportDataItem> dataList, List<EntityCode> selectedLinkedItems)
        {
            // Nothing to add when no linked type is selected.
            if (selectedLinkedItems?.Any() != true)
            {
                return;
            }

            // Only the first row is enriched; its id is treated as the release id, so these links
            // apply to a report whose first row is that release.
            var dataItem = dataList.FirstOrDefault();
            if (dataItem == null)
            {
                return;
            }

            // Keeps any list LoadLinkedItems already built and appends to it.
            dataItem.LinkedItems = dataItem.LinkedItems ?? new List<IReportLinkedItem>();
            var releaseId = (dataItem.Item as IIdentifiableEntity<int>)?.Id ?? 0;
            // Shared first-hop filter: links owned by the report's entity code, from this release,
            // within the requested projects.
            Expression<Func<LinkedItemWithInfo, bool>> baseExpression = x => x.EntityCode == entityCode.ToString() && x.FKId == releaseId && projectIds.Contains(x.ProjectId);
            // Each selected pair runs a two-hop lookup: the release's linked requirements or
            // defects, then the tests or test sets linked to those.
            if (selectedLinkedItems.Contains(EntityCode.LinkedTestsToRequirements))
            {
                var childItems = GetChildLinkedItems(baseExpression, EntityCode.FunctionalSpecs, EntityCode.Tests);
                foreach (var item in childItems)
                {
                    dataItem.LinkedItems.Add(new TestOfRequirementLinkedItem
                    {
                        Id = item.LinkedFkId,
                        Title = item.Title,
                        StatusCode = item.Field3,
                        LastRunReleaseName = item.Field4,
                        LastRunStatus = item.Field5,
                        AssignedTo = item.Field6,
                        Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                    });
                }
            }

            if (selectedLinkedItems.Contains(EntityCode.LinkedTestSetsToRequirements))
            {
                var childItems = GetChildLinkedItems(baseExpression, EntityCode.FunctionalSpecs, EntityCode.TestSets);
                foreach (var item in childItems)
                {
                    dataItem.LinkedItems.Add(new TestSetOfRequirementLinkedItem
                    {
                        Id = item.LinkedFkId,
                        Title = item.Title,
                        StatusCode = item.Field3,
                        LastRunReleaseName = item.Field4,
                        LastRunStatus = item.Field5,
                        Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                    });
                }
            }

            if (selectedLinkedItems.Contains(EntityCode.LinkedTestsToDefects))
            {
                var childItems = GetChildLinkedItems(baseExpression, EntityCode.Bugs, EntityCode.Tests);
                foreach (var item in childItems)
                {
                    dataItem.LinkedItems.Add(new TestOfDefectLinkedItem
                    {
                        Id = item.LinkedFkId,
                        Title = item.Title,
                        StatusCode = item.Field3,
                        LastRunReleaseName = item.Field4,
                        LastRunStatus = item.Field5,
                        AssignedTo = item.Field6,
                        Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                    });
                }
            }

            if (selectedLinkedItems.Contains(EntityCode.LinkedTestSetsToDefects))
            {
                var childItems = GetChildLinkedItems(baseExpression, EntityCode.Bugs, EntityCode.TestSets);
                foreach (var item in childItems)
                {
                    dataItem.LinkedItems.Add(new TestSetOfDefectLinkedItem
                    {
                        Id = item.LinkedFkId,
                        Title = item.Title,
                        StatusCode = item.Field3,
                        LastRunReleaseName = item.Field4,
                        LastRunStatus = item.Field5,
                        Link = _linkGenerator.GetEntityLink(item.LinkedEntityCode, item.LinkedFkId.ToString(), item.ProjectId)
                    });
                }
            }
        }

        private void LoadTestRunResultLinkedItems(List<ReportDataItem> dataList)
        {
            // Returns early unless at least one row holds a TestRunAdHoc.
            if (dataList?.Any(x => x?.Item is TestRunAdHoc) != true)
            {
                return;
            }

            var testRunAdHocItems = dataList.Select(x => x.Item as TestRunAdHoc).Where(x => x != null).ToList();
            if (!testRunAdHocItems.Any())
            {
                return;
            }

            // The rows' TestRunResultId values are matched against the results' TestRunItemId
            // field.
            var testRunItemsIds = testRunAdHocItems.Select(x => x.TestRunResultId).Distinct().ToArray();
            // One query loads every matching result; rows are then served from memory.
            var testRunResults = _testRunResultRepository.GetCollection(x => testRunItemsIds.Contains(x.TestRunItemId)).ToList();

            foreach (var item in dataList)
            {
                var testRunAdHoc = item.Item as TestRunAdHoc;
                if (testRunAdHoc != null)
                {
                    // Results appear as ordered steps, lowest Seq first.
                    var currentItemResults = testRunResults.Where(x => x.TestRunItemId == testRunAdHoc.TestRunResultId).OrderBy(x => x.Seq).ToList();
                    if (currentItemResults.Any())
                    {
                        // A new list is assigned only when the row has results; rows without
                        // results keep whatever LinkedItems they had.
                        item.LinkedItems = new List<IReportLinkedItem>();
                        foreach (var testRunResult in currentItemResults)
                        {
                            item.LinkedItems.Add(new TestRunResultLinkedItem
                            {
                                Seq = testRunResult.Seq,
                                Status = testRunResult.StatusCode,
                                Step = testRunResult.Step,
                                ExpectedResult = testRunResult.ExpectedResult,
                                ActualResult = testRunResult.ActualResult,
                            });
                        }
                    }
                }
            }
        }

        private List<LinkedItemWithInfo> GetChildLinkedItems(Expression<Func<LinkedItemWithInfo, bool>> baseExpression, EntityCode parentLinkEntity, EntityCode childLinkCode)
        {
            // First hop: from the base links, keep those pointing at the parent type (e.g.
            // requirements linked to the release).
            Expression<Func<LinkedItemWithInfo, bool>> currentExpression = x => x.LinkedEntityCode == parentLinkEntity.ToString();
            currentExpression = baseExpression.And(currentExpression);
            var linkedItems = _linkedItemManager.GetLinkedItemsWithInfo(currentExpression).ToList();
            // Ids of the parent items reached in the first hop, deduplicated for the next query.
            var linksFkIds = linkedItems.Select(x => x.LinkedFkId).Distinct().ToArray();
            // Second hop: links owned by those parent items that point at the child type; this
            // query does not filter by project.
            Expression<Func<LinkedItemWithInfo, bool>> childExpression = x => x.EntityCode == parentLinkEntity.ToString() && linksFkIds.Contains(x.FKId) && x.LinkedEntityCode == childLinkCode.ToString();
            var childItems = _linkedItemManager.GetLinkedItemsWithInfo(childExpression).ToList();

            // A child linked to several parents appears once, keeping the first link found for it.
            return childItems.GroupBy(x => x.LinkedFkId).Select(x => x.FirstOrDefault()).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Method that checks whether the value is entity code of the custom lists
        /// </summary>
        /// <param name="entityCode">Entity code.</param>
        /// <returns>True if this is custom lists entity code.</returns>
        private bool IsListsEntityCode(string entityCode)
        {
            // Case-insensitive prefix test, so "lists-7" also matches; a null argument makes
            // IsMatch throw.
            var regex = new Regex("^(Lists-)", RegexOptions.IgnoreCase);
            return regex.IsMatch(entityCode);
        }

        private static void ConvertCustomDates(IEnumerable<ReportDataItem> data, IEnumerable<ReportColumnInfo> columnsInfo, string dateFormat)
        {
            if (columnsInfo == null || data == null || dateFormat == null)
            {
                return;
            }

            // Reuses the inputs when they are already lists, to avoid copying them.
            var columns = columnsInfo as IList<ReportColumnInfo> ?? columnsInfo.ToList();
            var items = data as IList<ReportDataItem> ?? data.ToList();
            if (!columns.Any() || !items.Any())
            {
                return;
            }

            // Only DateTime columns whose names start with "custom" in any case are rewritten.
            var dateColumns = columns.Where(x => x.ColumnType == FieldType.DateTime && x.PropertyName.StartsWith("custom", StringComparison.CurrentCultureIgnoreCase)).ToList();
            if (!dateColumns.Any())
            {
                return;
            }

            foreach (var item in items)
            {
                var currentItemType = item.Item.GetType();
                foreach (var dateColumn in dateColumns)
                {
                    // Rows whose type lacks the column's property are skipped.
                    var currentPropertyInfo = currentItemType.GetProperty(dateColumn.PropertyName);
                    if (currentPropertyInfo != null)
                    {
                        var currentPropValue = currentPropertyInfo.GetValue(item.Item, null);
                        if (currentPropValue != null)
                        {
                            DateTime dateResult = new DateTime();
                            // Parses the stored value with the current culture; values that do not
                            // parse are left as they are.
                            if (DateTime.TryParse(currentPropValue.ToString(), out dateResult))
                            {
                                // Writes the formatted string back into the same property, so that
                                // property has to accept a string.
                                currentPropertyInfo.SetValue(item.Item, dateResult.ToString(dateFormat));
                            }
                        }
                    }
                }
            }
        }

        private object ProcessSingleItem(object item, double timeShift, List<ReportColumnInfo> columnInfos)
        {
            // Mutates the row in place through reflection and returns the same instance.
            var props = item.GetType().GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                var propertyInfo = props[i];
                // Only non-nullable DateTime properties are shifted; DateTime? properties do not
                // match this test.
                if (propertyInfo.PropertyType == typeof(DateTime) || propertyInfo.PropertyType.IsSubclassOf(typeof(DateTime)))
                {
                    var dateTime = (DateTime)propertyInfo.GetValue(item, null);
                    // A value at exactly midnight is treated as a date without a time and is not
                    // shifted, so it cannot move onto another day.
                    if (dateTime.Hour == 0 && dateTime.Minute == 0 && dateTime.Second == 0 && dateTime.Millisecond == 0)
                    {
                        continue;
                    }

                    if (propertyInfo.CanWrite)
                    {
                        // Moves the value from stored time into the user's zone by adding the
                        // user's offset in hours; read-only properties are left unchanged.
                        propertyInfo.SetValue(item, dateTime.AddHours(timeShift), null);
                    }
                }

                // String properties are touched only when a report column with the same name
                // exists.
                if (propertyInfo.PropertyType == typeof(string) || propertyInfo.PropertyType.IsSubclassOf(typeof(string)))
                {
                    var columnInfo = columnInfos.FirstOrDefault(ci => ci.PropertyName == propertyInfo.Name);
                    if (columnInfo != null)
                    {
                        var value = propertyInfo.GetValue(item, null) as string;
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Text-area values lose one trailing "<br>" and then one trailing "<br
                            // />". "a<br /><br>" becomes "a", while "a<br><br />" keeps "a<br>".
                            if (columnInfo.ColumnType == FieldType.TextArea)
                            {
                                if (value.EndsWith("<br>"))
                                {
                                    value = value.Remove(value.Length - 4, 4);
                                }

                                if (value.EndsWith("<br />"))
                                {
                                    value = value.Remove(value.Length - 6, 6);
                                }
                            }

                            // Written back even when unchanged; null or empty values are skipped.
                            propertyInfo.SetValue(item, value);
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Date time formats dictionary
        /// </summary>
        private static Dictionary<string, string> formatDictionary = new Dictionary<string, string>
        {
            { "mmm dd, yyyy", "MMM dd, yyyy" },
            { "mm/dd/yyyy", "MM/dd/yyyy" },
            { "mm-dd-yyyy", "MM-dd-yyyy" },
            { "yyyy-mm-dd", "yyyy-MM-dd" },
            { "dd mmm yyyy", "dd MMM yyyy" },
            { "dd/mm/yyyy", "dd/MM/yyyy" },
            { "dd-mm-yyyy", "dd-MM-yyyy" },
            { "ddd mm/dd/yyyy", "ddd MM/dd/yyyy" },
            { "ddd mm-dd-yyyy", "ddd MM-dd-yyyy" },
            { "ddd dd/mm/yyyy", "ddd dd/MM/yyyy" },
            { "ddd dd-mm-yyyy", "ddd dd-MM-yyyy" },
        };
    }
}
