/*
 * Builds the HTML bodies of alert emails for tracked records. GetBody renders one record with its
 * summary, custom fields, notes, attachments, change history and the tables specific to its type.
 * GetBodyForBulkOperation renders one table for a set of records changed by a single bulk action.
 * Both point the shared request context at the recipient's date format and time zone, build the
 * sections from repositories and managers, and restore the context before returning. Per-instance
 * dictionaries let repeated calls for the same record, time zone, project or user reuse earlier
 * lookups and finished HTML instead of querying again.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;

namespace ZALNETIA.Core.Manager.BizLogic
{
    /// <summary>
    /// Every cache below lives as long as the instance, and nothing in this class removes entries.
    /// A body or fragment built once for a key is returned unchanged by every later call on this
    /// instance that produces the same key. Each cache checks ContainsKey before Add, which keeps
    /// Add from throwing on a repeated key.
    /// </summary>
    public class AlertBodyGenerator : IAlertBodyGenerator
    {
        #region Members

        private readonly IProjectRepository _projectRepository;
        private readonly INotesManager _notesManager;
        private readonly IAuditNewManager _auditManager;
        private readonly IAttachmentManager _attachmentManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IMetadataManager _metadataManager;
        private readonly IPersonManager _personManager;
        private readonly ILinkGenerator _linkGenerator;
        /// <summary>
        /// The shared, mutable request context. GetBody and GetBodyForBulkOperation write UserId,
        /// UserDateFormat, UserTimeZoneCode and UserTimeZoneCodeOffset into it. The section
        /// builders read ListTypeCode, DeptId, ProjId, BulkAction and UserName from it, so those
        /// must already be set by the caller.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly ITestRunsRepository _testRunsRepository;
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly IViewFunctionalSpecStatsByReleaseRepository _viewFunctionalSpecStatsByReleaseRepository;
        private readonly IViewTestStatsByReleaseRepository _viewTestStatsByReleaseRepository;
        private readonly IViewTestRunStatsByReleaseRepository _viewTestRunStatsByReleaseRepository;
        private readonly IViewTestSetStatsByReleaseRepository _viewTestSetStatsByReleaseRepository;
        private readonly IViewBugStatsByReleaseRepository _viewBugStatsByReleaseRepository;
        private readonly IViewWorkHoursStatsByReleaseRepository _viewWorkHoursStatsByReleaseRepository;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        /// <summary>
        /// Holds finished alert bodies. Single-record keys are entity code, id and time zone code,
        /// such as "Defect-42-" followed by the zone code. Bulk keys are entity code, bulk action
        /// and time zone code.
        /// </summary>
        private Dictionary<string, string> requestData = new Dictionary<string, string>();
        /// <summary>
        /// Holds HTML fragments and URLs that are keyed without the time zone, so one copy serves
        /// every recipient. A suffix such as -CustField, -quickLink, -qacLink or -RelTrace keeps
        /// different fragments of one record apart. For example, "Defect-42-quickLink" and
        /// "Defect-42-CustField" are separate entries.
        /// </summary>
        private Dictionary<string, string> sectionsCache = new Dictionary<string, string>();
        /// <summary>
        /// Notes, attachments and audits are cached as raw lists, keyed by the filter entity code
        /// and record id, such as "Defect-42" or "List-" plus the list type and id. Because only
        /// raw lists are cached, the HTML and its dates are formatted again on each call under the
        /// current recipient's settings.
        /// </summary>
        private Dictionary<string, List<Note>> notesCache = new Dictionary<string, List<Note>>();
        private Dictionary<string, List<FileAttachment>> filesCache = new Dictionary<string, List<FileAttachment>>();
        private Dictionary<string, List<Audit>> auditsCache = new Dictionary<string, List<Audit>>();
        /// <summary>
        /// Test runs and test set items are cached under the single-detail key, such as
        /// "TestSet-7". The test-set and test-configuration run caches are separate dictionaries,
        /// so equal key strings in them never collide.
        /// </summary>
        private Dictionary<string, List<TestRun>> testRunsForTestSetCache = new Dictionary<string, List<TestRun>>();
        private Dictionary<string, List<TestSetItem>> testSetItemsCache = new Dictionary<string, List<TestSetItem>>();
        private Dictionary<string, List<TestRun>> testRunsForTestConfigCache = new Dictionary<string, List<TestRun>>();
        /// <summary>
        /// Per-user lookups keyed by user id. They are filled while the context's UserId
        /// temporarily holds the recipient, so each entry belongs to that recipient.
        /// </summary>
        private Dictionary<int, string> userTimeZoneCodeCache = new Dictionary<int, string>();
        /// <summary>
        /// Maps a project id to its name. A missing project is stored as an empty string, so it is
        /// not queried a second time.
        /// </summary>
        private Dictionary<int, string> projectsCache = new Dictionary<int, string>();
        private Dictionary<int, double> userTimeZoneCodeOffsetCache = new Dictionary<int, double>();
        private Dictionary<int, string> userDateFormatCache = new Dictionary<int, string>();
        /// <summary>
        /// Set at the start of every GetBody call from the rich text editor preference.
        /// ChangeAmpersandToItsName reads it, so that helper behaves according to whichever entity
        /// type was last passed to GetBody.
        /// </summary>
        private bool needChangeAmpersand;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the injected dependencies and checks none of them for null. A missing
        /// dependency therefore shows up only when a section that needs it is built.
        /// </summary>
        public AlertBodyGenerator(IProjectRepository projectRepository,
                                  INotesManager notesManager,
                                  IAuditNewManager auditManager,
                                  IAttachmentManager attachmentManager,
                                  IPagingParamsFactory pagingParamsFactory,
                                  IMetadataManager metadataManager,
                                  IPersonManager personManager,
                                  ILinkGenerator linkGenerator,
                                  ILorbevelRequestContext requestContext,
                                  ISortingParamsFactory sortingParamsFactory,
                                  ITestRunsRepository testRunsRepository,
                                  ITestSetItemRepository testSetItemRepository,
                                  IViewFunctionalSpecStatsByReleaseRepository viewFunctionalSpecStatsByReleaseRepository,
                                  IViewTestStatsByReleaseRepository viewTestStatsByReleaseRepository,
                                  IViewTestRunStatsByReleaseRepository viewTestRunStatsByReleaseRepository,
                                  IViewTestSetStatsByReleaseRepository viewTestSetStatsByReleaseRepository,
                                  IViewBugStatsByReleaseRepository viewBugStatsByReleaseRepository,
                                  IViewWorkHoursStatsByReleaseRepository viewWorkHoursStatsByReleaseRepository,
                                  IDateTimeFormattedHelper dateTimeFormattedHelper,
                                  IPreferenceManager preferenceManager,
                                  IListManagerEntityManager listManagerEntityManager)
        {
            _projectRepository = projectRepository;
            _notesManager = notesManager;
            _auditManager = auditManager;
            _attachmentManager = attachmentManager;
            _pagingParamsFactory = pagingParamsFactory;
            _metadataManager = metadataManager;
            _personManager = personManager;
            _linkGenerator = linkGenerator;
            _requestContext = requestContext;
            _sortingParamsFactory = sortingParamsFactory;
            _testSetItemRepository = testSetItemRepository;
            _viewFunctionalSpecStatsByReleaseRepository = viewFunctionalSpecStatsByReleaseRepository;
            _viewTestStatsByReleaseRepository = viewTestStatsByReleaseRepository;
            _viewTestRunStatsByReleaseRepository = viewTestRunStatsByReleaseRepository;
            _viewTestSetStatsByReleaseRepository = viewTestSetStatsByReleaseRepository;
            _viewBugStatsByReleaseRepository = viewBugStatsByReleaseRepository;
            _viewWorkHoursStatsByReleaseRepository = viewWorkHoursStatsByReleaseRepository;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _testRunsRepository = testRunsRepository;
            _preferenceManager = preferenceManager;
            _listManagerEntityManager = listManagerEntityManager;
        }
        #endregion

        /// <summary>
        /// Returns the full HTML alert for one record as seen by recipientUserId. When isDeleted is
        /// true, a deletion banner is added and the quick update link is left out. When skipHistory
        /// is true, the audit table is left out. An entity without an int Id yields an empty
        /// string, and a List entity with no ListTypeCode in the context throws ArgumentException.
        /// </summary>
        public string GetBody(IEntity entity, int recipientUserId, bool isDeleted = false, bool skipHistory = false)
        {
            var entityCode = entity.GetEntityCode();

            // Lists are told apart by ListTypeCode, which the preference lookup and the note,
            // file, history and custom-field filters all need. Failing here stops the method
            // before any of those runs with an empty list type.
            if (entityCode == EntityCode.List && string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
            {
                throw new ArgumentException("ListTypeCode is missing in the request context.");
            }

            // When the rich text editor is off for this entity type, or for this list type in the
            // department, the stored text is treated as plain. ChangeAmpersandToItsName then
            // escapes bare ampersands before the text goes into HTML. When the editor is on, the
            // text is passed through as stored.
            needChangeAmpersand = entityCode == EntityCode.List
                ? !_preferenceManager.GetRichTextEditorEnabledForList(_requestContext.ListTypeCode, _requestContext.DeptId)
                : !_preferenceManager.GetRichTextEditorEnabled(entityCode, _requestContext.DeptId);

            int entityId;
            // Only records with an int Id can be keyed, linked and shown with a number. Any other
            // record gets an empty body, and this happens before the context is changed, so there
            // is nothing to restore.
            if (entity is IIdentifiableEntity<int> identifiableEntity)
            {
                entityId = identifiableEntity.Id;
            }
            else
            {
                return string.Empty;
            }

            // Saves the caller's settings. Every return after this point must write format, zone
            // and offset back, or the rest of the request would keep the recipient's settings.
            var userDateFormatBackup = _requestContext.UserDateFormat;
            var userTimeZoneCodeBackup = _requestContext.UserTimeZoneCode;
            var userTimeZoneCodeOffsetBackup = _requestContext.UserTimeZoneCodeOffset;
            var userIdBackup = _requestContext.UserId;

            // UserId is switched first because the three lookups below key their caches on
            // _requestContext.UserId. The offset and format helpers are also called while the
            // context holds the recipient.
            _requestContext.UserId = recipientUserId;
            _requestContext.UserDateFormat = GetUserDateFormat();
            _requestContext.UserTimeZoneCode = GetUserTimeZoneCode();
            _requestContext.UserTimeZoneCodeOffset = GetUserTimeZoneCodeOffset();

            // UserId goes back straight away. Only the recipient's date format, zone code and
            // offset stay in the context while the body is built.
            _requestContext.UserId = userIdBackup;

            // Recipients who share a time zone code get the same finished body. For example, a
            // second recipient in the same zone gets the cached string for "Defect-42-" plus that
            // zone code without any rebuild.
            var entityCacheKey = $"{entity.GetEntityCode()}-{entityId}-{_requestContext.UserTimeZoneCode}";

            // Used for fragments and lists that do not depend on the zone, such as "Defect-42".
            // All recipients of the same record share them.
            var singleDetailCacheKey = $"{entity.GetEntityCode()}-{entityId}";

            // On a cache hit the saved settings are put back before the stored body is returned,
            // as on the normal path at the end.
            if (requestData.ContainsKey(entityCacheKey))
            {
                _requestContext.UserDateFormat = userDateFormatBackup;
                _requestContext.UserTimeZoneCode = userTimeZoneCodeBackup;
                _requestContext.UserTimeZoneCodeOffset = userTimeZoneCodeOffsetBackup;
                return requestData[entityCacheKey];
            }

            // defect
            var quickLinkForDefect = string.Empty;
            // Every section starts as an empty string. Placeholders for sections that this record
            // type does not use then render as nothing in the final template. itemSummaryForDefect
            // holds the summary for whichever type is being rendered.
            var itemSummaryForDefect = string.Empty;
            var noteForDeletedRecord = string.Empty;
            var tableTestStepDetail = string.Empty;
            var releaseTraceability = string.Empty;
            var tableTestSetDetail = string.Empty;
            var tableTestConfigurationDetail = string.Empty;
            var tableTestRun = string.Empty;
            var tableListRecord = string.Empty;

            // all
            string customFieldsSection = this.GetCustomFieldSection(entity, $"{singleDetailCacheKey}-CustField");
            // Gives a Folder Name row only when the entity has a folder with a non-blank name.
            // Otherwise it gives an empty string.
            string folderName = GetFolderNameSection(entity);

            string notesSection = string.Empty;
            var attachSection = string.Empty;
            var recentHistorySection = string.Empty;

            // A fixed banner table with no data in it.
            var pageHeader = GetPageHeader();
            // The login URL is fetched once per record key and reused for later recipients.
            string qacLink = GetQaCompleteLink($"{singleDetailCacheKey}-qacLink");

            // The singular caption fills the page title, the heading and the details heading.
            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(entity.GetEntityCode());


            // Each case checks that the runtime type matches the entity code. If it does not, the
            // type-specific sections stay empty but the frame, folder and custom fields still
            // render. Entity codes with no case here produce the same shell.
            switch (entityCode)
            {
                // A defect gets its summary, notes, attachments and history, and a cached quick
                // link unless it is deleted.
                case EntityCode.Defect:
                    if (entity is Defect defect)
                    {
                        itemSummaryForDefect = this.GetDefectSummary(defect);
                        notesSection = this.GetNotesSection(EntityCode.Defect, defect.Id);
                        attachSection = this.GetFileSection(EntityCode.Defect, defect.Id);
                        recentHistorySection = skipHistory ? string.Empty : this.GetHistorySection(EntityCode.Defect, defect.Id);

                        if (!isDeleted)
                        {
                            quickLinkForDefect = this.GetQuickUpdateLink(defect, $"{singleDetailCacheKey}-quickLink");
                        }
                    }
                    break;
                // A requirement gets the same set of sections as a defect.
                case EntityCode.Requirement:
                    if (entity is Requirement requirement)
                    {
                        itemSummaryForDefect = this.GetRequirementSummary(requirement);
                        notesSection = this.GetNotesSection(EntityCode.Requirement, requirement.Id);
                        attachSection = this.GetFileSection(EntityCode.Requirement, requirement.Id);
                        recentHistorySection = skipHistory
                                                   ? string.Empty
                                                   : this.GetHistorySection(EntityCode.Requirement, requirement.Id);

                        if (!isDeleted)
                        {
                            quickLinkForDefect = this.GetQuickUpdateLink(requirement, $"{singleDetailCacheKey}-quickLink");
                        }
                    }
                    break;
                // A release is expected as the ViewRelease view type. On top of the common
                // sections it adds a cached traceability block built from five statistics views.
                case EntityCode.Release:
                    if (entity is ViewRelease release)
                    {
                        itemSummaryForDefect = this.GetReleaseSummary(release);
                        notesSection = this.GetNotesSection(EntityCode.Release, release.Id);
                        attachSection = this.GetFileSection(EntityCode.Release, release.Id);
                        recentHistorySection = skipHistory ? string.Empty : this.GetHistorySection(EntityCode.Release, release.Id);
                        releaseTraceability = this.GetReleaseTraceability(release, $"{singleDetailCacheKey}-RelTrace");

                        if (!isDeleted)
                        {
                            quickLinkForDefect = this.GetQuickUpdateLink(release, $"{singleDetailCacheKey}-quickLink");
                        }
                    }
                    break;
                // A test adds a table of its steps, taken from test.TestStep.
                case EntityCode.Test:
                    if (entity is Test test)
                    {
                        itemSummaryForDefect = this.GetTestSummary(test);
                        notesSection = this.GetNotesSection(EntityCode.Test, test.Id);
                        attachSection = this.GetFileSection(EntityCode.Test, test.Id);
                        recentHistorySection = skipHistory ? string.Empty : this.GetHistorySection(EntityCode.Test, test.Id);
                        tableTestStepDetail = this.GetTableTestStepDetail(test.TestStep);

                        if (!isDeleted)
                        {
                            quickLinkForDefect = this.GetQuickUpdateLink(test, $"{singleDetailCacheKey}-quickLink");
                        }
                    }
                    break;
                // A test set adds two tables: the runs recorded for the set, and the tests it
                // contains in sequence order.
                case EntityCode.TestSet:
                    if (entity is TestSet testSet)
                    {
                        itemSummaryForDefect = this.GetTestSetSummary(testSet);
                        notesSection = this.GetNotesSection(EntityCode.TestSet, testSet.Id);
                        attachSection = this.GetFileSection(EntityCode.TestSet, testSet.Id);
                        recentHistorySection = skipHistory ? string.Empty : this.GetHistorySection(EntityCode.TestSet, testSet.Id);
                        var entityId1 = testSet.Id;
                        var projId = testSet.ProjectId;
                        // Runs are filtered by both test set id and project id, and cached under
                        // the single-detail key, such as "TestSet-7".
                        var testRuns = GetTestRunsForTestSet(entityId1, projId, $"{singleDetailCacheKey}");
                        tableTestSetDetail = this.GetTableOfTestRunsLinkedWithTestSetDetail(testRuns);
                        // The items come back ordered by Seq and are cached in their own
                        // dictionary, so the same key string does not clash with the run cache.
                        var testSetItems = this.GetTestSetItems(entityId1, $"{singleDetailCacheKey}");
                        var testList = testSetItems.ToList();
                        tableTestRun = this.GetTableOfTestsLinkedWithTestSetDetail(testList);

                        if (!isDeleted)
                        {
                            quickLinkForDefect = this.GetQuickUpdateLink(testSet, $"{singleDetailCacheKey}-quickLink");
                        }
                    }
                    break;
                // A test configuration adds a table of the runs made with that configuration in
                // its project.
                case EntityCode.TestConfiguration:
                    {
                        if (entity is TestConfiguration testConfiguration)
                        {
                            itemSummaryForDefect = this.GetTestConfigSummary(testConfiguration);
                            notesSection = this.GetNotesSection(EntityCode.TestConfiguration, testConfiguration.Id);
                            attachSection = this.GetFileSection(EntityCode.TestConfiguration, testConfiguration.Id);
                            recentHistorySection = skipHistory
                                                       ? string.Empty
                                                       : this.GetHistorySection(EntityCode.TestConfiguration, testConfiguration.Id);
                            var entityId1 = testConfiguration.Id;
                            var projId = testConfiguration.ProjectId;
                            var testRuns = this.GetTestRunsForTestConfig(entityId1, projId, $"{singleDetailCacheKey}");
                            tableTestConfigurationDetail =
                                this.GetTableOfTestRunsByTestConfigDetail(testRuns.ToList());

                            if (!isDeleted)
                            {
                                quickLinkForDefect = this.GetQuickUpdateLink(
                                    testConfiguration, $"{singleDetailCacheKey}-quickLink");
                            }
                        }
                        break;
                    }
                // A test run shows only its summary and its items, with no notes, attachments or
                // history. Its quick link comes from the uncached overload, so the link is built
                // again on every call.
                case EntityCode.TestRun:
                    {
                        if (entity is TestRun testRun)
                        {
                            itemSummaryForDefect = GetTestRunSummary(testRun);
                            tableListRecord = GetTableOfTestRunItemsByTestRunsDetail(testRun.TestRunItems);

                            if (!isDeleted)
                            {
                                quickLinkForDefect = GetQuickUpdateLink(testRun);
                            }
                        }
                        break;
                    }
                // A list uses the list-type preference, list-type metadata and a filter code of
                // "List-" plus the list type for notes, files and history.
                case EntityCode.List:
                    if (entity is List list)
                    {
                        itemSummaryForDefect = this.GetListSummary(list);
                        notesSection = this.GetNotesSection(EntityCode.List, list.Id);
                        attachSection = this.GetFileSection(EntityCode.List, list.Id);
                        recentHistorySection = skipHistory ? string.Empty : this.GetHistorySection(EntityCode.List, list.Id);

                        if (!isDeleted)
                        {
                            quickLinkForDefect = this.GetQuickUpdateLink(list, $"{singleDetailCacheKey}-quickLink");
                        }
                    }

                    break;
            }

            // The banner shows the current time and the user name in the context. It is built
            // outside the switch so that every entity type gets it.
            if (isDeleted)
            {
                noteForDeletedRecord = this.GetNoteForDeletedRecord();
            }

            // The template has 21 placeholders, {0} to {20}, filled in argument order.
            // entityCaption is passed three times, for {0}, {3} and {8}. The braces in the CSS and
            // script are doubled so string.Format treats them as literal text. A single brace
            // would make it throw FormatException. Any new placeholder needs an argument in the
            // matching position.
            string body = string.Format
                          (
                              @"
            <html>
                <head>
                    <meta http-equiv=Content-Type content='text/html; charset=iso-8859-1'>
                    <title>{0} Details</title>
                    <STYLE TYPE='text/css'>
                        BODY {{margin: 5px; font-family: 'Trebuchet MS',verdana,geneva,helvetica,arial; font-size: 8pt}}
                        TD {{font - family: 'Trebuchet MS',verdana,geneva,helvetica,arial; font-size: 8pt}}
                        P {{margin - top: 0em; margin-bottom : 0em}}
                    </STYLE>
                    <script language='JavaScript'>
                        <!--
                            function checkFields(f) {{
                                for (i=0; i<f.statuscode.length;i++){{
                                    if (f.statuscode[i].checked)
                                    {{
                                        break;
                                    }}
                                }}                  
                                if (i<f.statuscode.length)
                                {{
                                    return(true);
                                }}
                                else
                                {{
                                    return(false);
                                }}
                            }}
                        //  -->
                    </script>
                </head>
                <body bgcolor='#FFFFFF'>
                    {1}
                    {2}
                    <h2><font face='Arial'>{3} {4}</font></h2>
                    <p><b><i><font face='Arial'>As of {5} </i></b></font><br>
                    <br>
                    The information below is provided to you courtesy of
                    <a href='{6}'>QAComplete</a>.
                    &nbsp; If you would like to stop receiving this report or change any
                    of your other email alerts, log into QAComplete and choose Email Alerts
                    from the Table of Contents.
                    {7}
                    <h3><font color='maroon' face='Arial'>{8} Details</font></h3>
                    <table border='1' width='100%'>
                        <tr>
                            <td width='10%' bgcolor='#000000' nowrap>
                                <font color='#FFFFFF'><b>Area</b></font>
                            </td>
                            <td width ='90%' bgcolor='#000000'>
                                <font color='#FFFFFF'><b>Value</b></font>
                            </td>
                        </tr>
                        {9}
                        {10}
                        {11}
                        {12}
                        {13}
                    </table>
                    {14}
                    {15}
                    {16}
                    {17}
                    {18}
                    {19}
                    {20}
                    <br>
                 </body>
            </html>",
                              entityCaption,
                              pageHeader,
                              noteForDeletedRecord,
                              entityCaption,
                              entityId,
                              _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(DateTime.Now),
                              qacLink,
                              quickLinkForDefect,
                              entityCaption,
                              folderName,
                              itemSummaryForDefect,
                              customFieldsSection,
                              notesSection,
                              attachSection,
                              tableTestStepDetail,
                              releaseTraceability,
                              tableTestSetDetail,
                              tableTestRun,
                              tableTestConfigurationDetail,
                              tableListRecord,
                              recentHistorySection);

            // Collapses each CRLF and the whitespace after it into one space, so "\r\n
            // <html>" becomes " <html>". Only CRLF starts a match. Text with lone LF line breaks
            // is left as it is.
            body = Regex.Replace(body, @"\r\n\s+", " ");
            // The key was checked for absence above, so Add cannot throw here.
            requestData.Add(entityCacheKey, body);
            // Restores the caller's format, zone and offset, the settings saved before the
            // recipient's were applied.
            _requestContext.UserDateFormat = userDateFormatBackup;
            _requestContext.UserTimeZoneCode = userTimeZoneCodeBackup;
            _requestContext.UserTimeZoneCodeOffset = userTimeZoneCodeOffsetBackup;

            return body;
        }

        /// <summary>
        /// Returns one HTML body listing every entity affected by the current bulk action, for the
        /// given recipient. The entity code and folder come from the first entity, so the set is
        /// expected to share one type. A null or empty set returns an empty string before the
        /// context is touched.
        /// </summary>
        public string GetBodyForBulkOperation(IEnumerable<IEntity> entities, int recipientUserId)
        {
            if (entities == null || !entities.Any())
            {
                return string.Empty;
            }

            // Same save, switch and restore sequence as in GetBody. UserId holds the recipient
            // only while the three per-user lookups run.
            var userDateFormatBackup = _requestContext.UserDateFormat;
            var userTimeZoneCodeBackup = _requestContext.UserTimeZoneCode;
            var userTimeZoneCodeOffsetBackup = _requestContext.UserTimeZoneCodeOffset;
            var userIdBackup = _requestContext.UserId;

            _requestContext.UserId = recipientUserId;
            _requestContext.UserDateFormat = GetUserDateFormat();
            _requestContext.UserTimeZoneCode = GetUserTimeZoneCode();
            _requestContext.UserTimeZoneCodeOffset = GetUserTimeZoneCodeOffset();

            _requestContext.UserId = userIdBackup;

            // Enumerates entities again. A sequence that can only be enumerated once would already
            // have been consumed by the Any check above.
            var entityCode = entities.First().GetEntityCode();
            // The key holds no entity ids. Within one instance, every call with the same entity
            // code, bulk action and zone code returns the body built by the first such call. For
            // example, "Defect-Delete-" plus the zone code.
            var bulkActionCacheKey = $"{entityCode}-{_requestContext.BulkAction}-{_requestContext.UserTimeZoneCode}";

            // Without the zone, this key only feeds the cached login URL, as
            // "Defect-Delete-qacLink".
            var singleDetailCacheKey = $"{entityCode}-{_requestContext.BulkAction}";

            if (requestData.ContainsKey(bulkActionCacheKey))
                return requestData[bulkActionCacheKey];

            var noteForDeletedRecord = string.Empty;

            var pageHeader = GetPageHeader();
            var pluralEntity = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(entityCode);
            var qacLink = GetQaCompleteLink($"{singleDetailCacheKey}-qacLink");
            // Builds one table row per entity with id, title and last updating user.
            var fastEditTableContent = this.GetFastEditTableContent(entities, entityCode);
            // The folder of the first entity stands in for the whole set in the detail message.
            var folderName = this.GetFolderName(entities.First());
            var detailMessage = GetDetailMessage(folderName);

            // Copy and move variants are shortened for the heading. CopyProjectFolder becomes
            // "Copy", MoveFolderInOtherProject becomes "Move", and Delete stays "Delete".
            var bulkAction = _requestContext.BulkAction.ToString();

            if (bulkAction.StartsWith("Copy"))
            {
                bulkAction = "Copy";
            }
            else if (bulkAction.StartsWith("Move"))
            {
                bulkAction = "Move";
            }

            // Only a Delete bulk action adds the deletion banner.
            if (_requestContext.BulkAction == BulkAction.Delete)
            {
                noteForDeletedRecord = this.GetNoteForDeletedRecord();
            }

            // The template has 8 placeholders, {0} to {7}. Inside this verbatim string, a doubled
            // quote writes one quote character, and doubled braces write literal braces for the
            // CSS.
            string body = string.Format(@"
            <html>
                <head>   
                    <meta http-equiv=Content-Type content='text/html; charset=iso-8859-1'>
                    <title>Fast Edit Details</title>
                    <STYLE TYPE=""text/css"">
                        BODY {{margin: 5px; font-family: 'Trebuchet MS',verdana,geneva,helvetica,arial; font-size: 8pt}}
                        TD {{font - family: 'Trebuchet MS',verdana,geneva,helvetica,arial; font-size: 8pt}} 
                        P {{margin - top: 0em; margin-bottom : 0em}}
                    </STYLE>
                </head>
                <body bgcolor=""#FFFFFF"">
                    {0}
                    {1}  
                    <h2><font face = ""Arial"">{2} - Fast Edit {3}</font></h2>
                    <p><b><i><font face='Arial'>As of {4} </i></b></font><br>     
                    <br> 
                    The information below is provided to you courtesy of
                    <a href = '{5}'>QAComplete</a>. 
                     &nbsp; If you would like to stop receiving this report or change any
                     of your other email alerts, log into QAComplete and choose Email Alerts
                     from the Table of Contents.
                    <h3><font color = ""maroon"" face = ""Arial"">Details</font></h3>
                    {6}<br>       
                    <table border = ""1"">         
                        <tr>              
                            <td bgColor = ""#000000"" width=""15%"">
                                <b><font color=""#ffffff""><span class=""size-1"">Id</span></font></b>
                            </td>
                            <td bgColor = ""#000000"" width=""15%"">
                                <b><font color=""#ffffff""><span class=""size-1"">Title</span></font></b>
                            </td>
                            <td bgColor = ""#000000"" width=""15%"">
                                <b><font color=""#ffffff""><span class=""size-1"">Updated By</span></font></b>
                            </td>
                        </tr>
                        {7}
                    </table>
                    <br>
                </body>
            </html>"
                              , pageHeader
                              , noteForDeletedRecord
                              , pluralEntity
                              , bulkAction
                              , _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(DateTime.Now)
                              , qacLink
                              , detailMessage
                              , fastEditTableContent);

            // Collapses each CRLF and its indentation into one space, the same as in GetBody.
            body = Regex.Replace(body, @"\r\n\s+", " ");

            // Stored under the bulk key so that later recipients in the same time zone reuse this
            // body.
            requestData.Add(bulkActionCacheKey, body);
            _requestContext.UserDateFormat = userDateFormatBackup;
            _requestContext.UserTimeZoneCode = userTimeZoneCodeBackup;
            _requestContext.UserTimeZoneCodeOffset = userTimeZoneCodeOffsetBackup;

            return body;
        }

        #region List

        /// <summary>
        /// Builds the Field Info and Important Dates rows for a list record. Visible fields come
        /// from the metadata of the current context project and the list's type, ordered by ColNbr.
        /// Each value is read by reflection from the property whose name equals the metadata Name.
        /// </summary>
        private string GetListSummary(List list)
        {
            if (list == null)
            {
                return string.Empty;
            }

            // The caption comes from the list type, not from the generic entity name, so each list
            // type shows its own label.
            var entityCaption = _listManagerEntityManager.GetListCaption(list.ListTypeCode);
            var metadataForList = _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, list.ListTypeCode)
                                                  .OrderBy(x => x.ColNbr);

            var visibleFieldsStringBuilder = new StringBuilder();

            var type = list.GetType();
            // Fields whose names start with "Date" are skipped here because the dates have their
            // own row below. Hidden columns are skipped as well.
            foreach (var metadata in metadataForList.Where(x => x.IsColVisible && !x.Name.StartsWith("Date")))
            {
                // A metadata field with no matching public property on the List object is left out
                // rather than failing.
                var prop = type.GetProperty(metadata.Name);

                if (prop == null)
                {
                    continue;
                }

                // The value goes in as the object's string form without encoding. A null value
                // renders as nothing.
                object val = prop.GetValue(list, null);
                visibleFieldsStringBuilder.AppendLine($"<b>{metadata.Caption}:</b> {val}<br>");
            }

            // The template has 13 placeholders, {0} to {12}. {2} takes the whole StringBuilder of
            // visible fields, and string.Format turns it into its text.
            const string RecordInformationSection =
                @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Field Info</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{0} {1} - Details</b><br><br>
                          {2}
                          <b>NbrFiles:</b> {3}<br>
                          <b>NbrNotes:</b> {4}<br>
                          <b>NbrEvents:</b> {5}<br>
                          <b>OpenedByName:</b> {6}<br>
                          <b>OpenedByEmail:</b> {7}<br>
                          <b>OpenedByCompany:</b> {8}<br>
                        </td>
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                          <b>DateCreated:</b> {9}<br>
                          <b>DateOpened:</b> {10}<br>
                          <b>DateUpdated:</b> {11} by {12}<br>
                    </tr>";

            // Arguments must stay in the same order as the placeholders. The three dates go
            // through the formatter, which works with the recipient settings set in GetBody.
            return string.Format(
                RecordInformationSection, 
                entityCaption,
                list.Id,
                visibleFieldsStringBuilder, 
                list.NbrFiles,
                list.NbrNotes, 
                list.NbrEvents, 
                list.OpenedByName, 
                list.OpenedByEmail,
                list.OpenedByCompany,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(list.DateCreated),
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(list.DateOpened),
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(list.DateUpdated),
                list.UserName);
        }

        #endregion
        #region Defect

        /// <summary>
        /// Builds the title, dates and status rows for a defect, plus a resolution row when the
        /// defect has been resolved. Each optional line is added only when its source value is
        /// non-blank. A date equal to DateTime.MinValue counts as not set.
        /// </summary>
        private string GetDefectSummary(Defect defect)
        {
            if (defect == null)
            {
                return string.Empty;
            }

            // The caption and project name head the summary. The project name comes from the
            // per-instance project cache.
            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Defect);
            var projectName = this.GetProjectName(defect.ProjectId);

            string stepsToRepro = string.Empty;
            // The long text fields go through ChangeAmpersandToItsName, so they are escaped only
            // when the defect editor is plain text.
            if (!string.IsNullOrWhiteSpace(defect.StepsToRepro))
            {
                stepsToRepro = string.Format("<p><b>Steps To Reproduce:<br></b>{0}</p>", ChangeAmpersandToItsName(defect.StepsToRepro));
            }
            string expectedResults = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.ExpectedResults))
            {
                expectedResults = string.Format("<p><b>Expected Results:<br></b>{0}</p>", ChangeAmpersandToItsName(defect.ExpectedResults));
            }
            string actualResults = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.ActualResults))
            {
                actualResults = string.Format("<p><b>Actual Results:<br></b>{0}</p>", ChangeAmpersandToItsName(defect.ActualResults));
            }
            string dateResolved = string.Empty;
            string resolutionSection = string.Empty;
            // The resolution date is formatted once. It feeds both the Date Resolved line and the
            // separate Resolution Info row, so both appear together or not at all.
            if (defect.DateResolved != DateTime.MinValue)
            {
                var dateResolved1 = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateResolved);
                dateResolved = string.Format("<b>Date Resolved:&nbsp;</b>{0} by {1}<br>", dateResolved1, defect.ResolvedByName);

                resolutionSection = string.Format(
                    @"                        
                        <tr>
                            <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Resolution Info</b></font><p>&nbsp;
                            </td>
                            <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>Resolved by:&nbsp;</b>{0} on {1}<br>
                                <b>Resolution Code:&nbsp;</b>{2}<br>
                                <b>Resolution:&nbsp;</b>{3}<br>
                            </td>
                        </tr>",
                    defect.ResolvedByName,
                    dateResolved1, 
                    defect.ResolutionCode,
                    ChangeAmpersandToItsName(defect.Resolution));
            }

            var dateClosed = string.Empty;
            // The closed line is shown only for a set DateClosed. It names the ClosedBy value as
            // given.
            if (defect.DateClosed != DateTime.MinValue)
            {
                dateClosed = string.Format(
                    "<b>Date Closed:&nbsp;</b>{0} by {1}<br>",
                    _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateClosed),
                    defect.ClosedBy);
            }

            // Each of these code lines is emitted only when its code is non-blank. An empty code
            // leaves no stray label in the Status Info cell.
            string softwareVersionSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.SoftwareVersionCode))
            {
                softwareVersionSection = string.Format("<b>Software Version:&nbsp;</b>{0}<br>", defect.SoftwareVersionCode);
            }
            string howFoundSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.HowFoundCode))
            {
                howFoundSection = string.Format("<b>How Found:&nbsp;</b>{0}<br>", defect.HowFoundCode);
            }
            string moduleCodeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.ModuleCode))
            {
                moduleCodeSection = string.Format("<b>Module:&nbsp;</b>{0}<br>", defect.ModuleCode);
            }
            string functionalAreaCodeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.FunctionalAreaCode))
            {
                functionalAreaCodeSection = string.Format("<b>Functional Area:&nbsp;</b>{0}<br>", defect.FunctionalAreaCode);
            }
            string issueCodeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.IssueCode))
            {
                issueCodeSection = string.Format("<b>Issue:&nbsp;</b>{0}<br>", defect.IssueCode);
            }
            string originCodeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.OriginCode))
            {
                originCodeSection = string.Format("<b>Origin:&nbsp;</b>{0}<br>", defect.OriginCode);
            }
            string typeCodeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.TypeCode))
            {
                typeCodeSection = string.Format("<b>Type:&nbsp;</b>{0}<br>", defect.TypeCode);
            }
            string assignedToNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(defect.AssignedToName))
            {
                assignedToNameSection = string.Format("<b>Assigned To:&nbsp;</b>{0}<br>", defect.AssignedToName);
            }

            // The template has 26 placeholders, {0} to {25}. {25} adds the optional resolution row
            // after the status row, so the row ends up inside the outer details table.
            const string RecordInformationSection =
                @"
                        <tr>
                            <td width='10 %' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Title / Description</b></font>
                            </td>
                            <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>{0} {1} - {2}</b>
                                <p><b>Description:</b><br>{3}</p>
                                {4}
                                {5}
                                {6}
                            </td>
                        </tr>
                        <tr>
                            <td width='10 %' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Important Dates</b></font>
                            </td>
                            <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>Date Opened:&nbsp;</b>{7} by {8}<br>
                                {9}
                                {10}
                                <b>Date Updated:&nbsp;</b>{11} by {12}<br>
                            </td>
                        </tr>
                        <tr>
                            <td width='10 %' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Status Info</b></font><p>&nbsp;
                            </td>
                            <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>Project:&nbsp;</b>{13}<br>
                                <b>Status:&nbsp;</b>{14}<br>
                                <b>Severity:&nbsp;</b>{15}<br>
                                <b>Priority:&nbsp;</b>{16}<br>
                                {17}
                                {18}
                                {19}
                                {20}
                                {21}
                                {22}
                                {23}
                                {24}
                            </td>
                        </tr>
                        {25}";

            // Title and OpenedByName are HTML-encoded. The description goes through the ampersand
            // conversion. Project, status, severity, priority and the codes are inserted as
            // stored.
            return string.Format(
                RecordInformationSection, 
                entityCaption, 
                defect.Id, 
                HttpUtility.HtmlEncode(defect.Title), 
                ChangeAmpersandToItsName(defect.Description),
                stepsToRepro,
                expectedResults,
                actualResults,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateOpened),
                HttpUtility.HtmlEncode(defect.OpenedByName),
                dateResolved,
                dateClosed,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateUpdated),
                defect.UserName,
                projectName,
                defect.StatusCode,
                defect.SeverityCode,
                defect.PriorityCode,
                softwareVersionSection,
                howFoundSection,
                moduleCodeSection,
                functionalAreaCodeSection,
                issueCodeSection,
                originCodeSection,
                typeCodeSection,
                assignedToNameSection,
                resolutionSection);
        }

        #endregion

        #region requirement

        /// <summary>
        /// Builds the title, dates and status rows for a requirement. It uses the same blank-check
        /// and MinValue rules as the defect summary.
        /// </summary>
        private string GetRequirementSummary(Requirement requirement)
        {
            if (requirement == null)
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Requirement);
            // Reads from the per-instance cache, so many alerts for one project query the project
            // only once.
            string projectName = GetProjectName(requirement.ProjectId);

            string businessRule = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirement.BusinessRule))
            {
                businessRule = string.Format("<p><b>Business Rule:<br></b>{0}</p>", requirement.BusinessRule);
            }
            // Comments go through the ampersand conversion before being wrapped in a paragraph.
            string comments = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirement.Comments))
            {
                comments = string.Format("<p><b>Comments:<br></b>{0}</p>", ChangeAmpersandToItsName(requirement.Comments));
            }

            string estFinish = string.Empty;
            // EstFinish is shown under the label Date Due, and ActFinish under Date Completed.
            // Each line appears only when its date is set.
            if (requirement.EstFinish != DateTime.MinValue)
            {
                estFinish = string.Format("<b>Date Due:&nbsp;</b>{0}<br>", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.EstFinish));

            }

            string actFinish = string.Empty;
            if (requirement.ActFinish != DateTime.MinValue)
            {
                actFinish = string.Format("<b>Date Completed:&nbsp;</b>{0}<br>", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.ActFinish));
            }
            string groupingSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirement.Grouping))
            {
                groupingSection = string.Format("<b>Group:&nbsp;</b>{0}<br>", requirement.Grouping);
            }
            string subGroupingSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirement.SubGrouping))
            {
                subGroupingSection = string.Format("<b>Sub Group:&nbsp;</b>{0}<br>", requirement.SubGrouping);
            }
            string keywordsSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirement.Keywords))
            {
                keywordsSection = string.Format("<b>Keywords:&nbsp;</b>{0}<br>", requirement.Keywords);
            }
            string assignedToNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(requirement.AssignedToName))
            {
                assignedToNameSection = string.Format("<b>Assigned To:&nbsp;</b>{0}<br>", requirement.AssignedToName);
            }

            // The template has 19 placeholders, {0} to {18}. Estimated and actual hours always
            // render, even when zero.
            const string RecordInformationSection =
                @"
                <tr>
                   <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Title / Description</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{0} {1} - {2}</b>
                        <p><b>Description:</b> <br>
                        {3}</p>
                        {4}
                        {5}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Important Dates</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{6}<br>
                        {7}
                        {8}
                        <b>Date Updated:&nbsp;</b>{9} by {10}<br>
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Status Info</b></font><p>&nbsp;
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{11}<br>
                        <b>Status:&nbsp;</b>{12}<br>
                        {13}
                        {14}
                        {15}
                        <b>Estimated Hours:&nbsp;</b>{16}<br>
                        <b>Actual Hours:&nbsp;</b>{17}<br>
                        {18}
                    </td>
                </tr>
           ";

            // Arguments must stay in the same order as the placeholders. DateCreated and
            // DateUpdated are always formatted, because they have no MinValue check.
            return string.Format(
                RecordInformationSection,
                entityCaption,
                requirement.Id,
                requirement.Title,
                ChangeAmpersandToItsName(requirement.Description),
                businessRule,
                comments,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.DateCreated), 
                estFinish,
                actFinish,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.DateUpdated),
                requirement.UserName,
                projectName,
                requirement.StatusCode,
                groupingSection,
                subGroupingSection,
                keywordsSection,
                requirement.EstHrs,
                requirement.ActHrs,
                assignedToNameSection);
        }
        #endregion requirement 

        #region Release

        /// <summary>
        /// Builds the rows for a release from the ViewRelease view. Many of its values are
        /// nullable, and a date line is shown only when it has a value that is not MinValue.
        /// </summary>
        private string GetReleaseSummary(ViewRelease release)
        {
            if (release == null)
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Release);
            var projectName = this.GetProjectName(release.ProjectId);

            var description = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.Description))
            {
                description = string.Format("<p><b>Description:<br/></b>{0}</p>", ChangeAmpersandToItsName(release.Description));
            }
            var estStartDateSection = string.Empty;
            // A nullable date must both have a value and differ from DateTime.MinValue before it
            // is formatted.
            if (release.EstStartDate.HasValue && release.EstStartDate != DateTime.MinValue)
            {
                var estStartDate = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.EstStartDate.Value);
                estStartDateSection = string.Format("<b>Est Start Date:&nbsp;</b>{0}<br/>", estStartDate);
            }
            var estFinishDateSection = string.Empty;
            if (release.EstFinishDate.HasValue && release.EstFinishDate != DateTime.MinValue)
            {
                var estFinishDate = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.EstFinishDate.Value);
                estFinishDateSection = string.Format("<b>Est Finish Date:&nbsp;</b>{0}<br/>", estFinishDate);
            }
            var statusSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.StatusCode))
            {
                statusSection = string.Format("<b>Status:&nbsp;</b>{0}<br/>", release.StatusCode);
            }
            // Booleans are shown as Yes or No.
            var isActive = release.IsActive ? "Yes" : "No";
            var releaseNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.ReleaseName))
            {
                releaseNameSection = string.Format("<b>Release:&nbsp;</b>{0}<br/>", release.ReleaseName);
            }
            var releaseTypeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.ReleaseType))
            {
                releaseTypeSection = string.Format("<b>Type:&nbsp;</b>{0}<br/>", release.ReleaseType);
            }
            var parentNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.ParentName))
            {
                parentNameSection = string.Format("<b>Parent item:&nbsp;</b>{0}<br/>", release.ParentName);
            }
            var isAutoAdjustEstDates = release.IsAutoAdjustEstDates ? "Yes" : "No";
            var ownerNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.OwnerName))
            {
                ownerNameSection = string.Format("<b>Owner:&nbsp;</b>{0}<br/>", release.OwnerName);
            }
            var assignedToNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(release.AssignedToName))
            {
                assignedToNameSection = string.Format("<b>Assigned To:&nbsp;</b>{0}<br/>", release.AssignedToName);
            }
            var estHours = string.Empty;
            // Hour and percentage values are printed only when the nullable holds a value. Zero
            // still prints.
            if (release.EstHrs.HasValue)
            {
                estHours = string.Format("<b>Est Hours:&nbsp;</b>{0}<br/>", release.EstHrs);
            }
            var estHoursRemaining = string.Empty;
            if (release.EstHrsRemaining.HasValue)
            {
                estHoursRemaining = string.Format("<b>Est Hours Remaining:&nbsp;</b>{0}<br/>", release.EstHrsRemaining);
            }
            var actStart = string.Empty;
            if (release.ActStart.HasValue && release.ActStart != DateTime.MinValue)
            {
                var actStart1 = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.ActStart.Value);
                actStart = string.Format("<b>Act Start Date:&nbsp;</b>{0}<br/>", actStart1);
            }
            
            var actFinish = string.Empty;
            if (release.ActFinish.HasValue && release.ActFinish != DateTime.MinValue)
            {
                var actFinish1 = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.ActFinish.Value);
                actFinish = string.Format("<b>Act Finish Date:&nbsp;</b>{0}<br/>", actFinish1);
            }
            var actHours = string.Empty;
            if (release.ActHrs.HasValue)
            {
                actHours = string.Format("<b>Act Hours:&nbsp;</b>{0}<br/>", release.ActHrs);
            }
            var pctComplete = string.Empty;
            if (release.pctComplete.HasValue)
            {
                pctComplete = string.Format("<b>% Complete:&nbsp;</b>{0}<br/>", release.pctComplete);
            }
            var varianceSection = string.Empty;
            if (release.ProjectedVarianceHrs.HasValue)
            {
                varianceSection = string.Format("<b>Variance:&nbsp;</b>{0}<br/>", release.ProjectedVarianceHrs);
            }
            var pctVarianceSection = string.Empty;
            if (release.ProjectedVariancePct.HasValue)
            {
                if (release.ProjectedVariancePct < 0)
                {
                    pctVarianceSection = string.Format("<b>% Variance:&nbsp;</b>{0}<br/>", release.ProjectedVariancePct);
                }
            }

            var nbrDefects = string.Empty;
            if (release.NbrDefects < 0)
            {
                nbrDefects = string.Format("<b># Defects:&nbsp;</b>{0}<br/>", release.NbrDefects);
            }
            var nbrProjectPLans = string.Empty;
            if (release.NbrProjectPlans < 0)
            {
                nbrProjectPLans = string.Format("<b># Proj Plans:&nbsp;</b>{0}<br/>", release.NbrProjectPlans);
            }
            var nbrProjectPLanTasks = string.Empty;
            if (release.NbrProjectPlanTasks < 0)
            {
                nbrProjectPLanTasks = string.Format("<b># Proj Plan Tasks:&nbsp;</b>{0}<br/>", release.NbrProjectPlanTasks);
            }
            var nbrQuickTasks = string.Empty;
            if (release.NbrQuickTasks < 0)
            {
                nbrQuickTasks = string.Format("<b># Agile Tasks:&nbsp;</b>{0}<br/>", release.NbrQuickTasks);
            }
            var nbrRequirements = string.Empty;
            if (release.NbrRequirements < 0)
            {
                nbrRequirements = string.Format("<b># Requirements:&nbsp;</b>{0}<br/>", release.NbrRequirements);
            }
            var nbrTests = string.Empty;
            if (release.NbrTests < 0)
            {
                nbrTests = string.Format("<b># Tests:&nbsp;</b>{0}<br/>", release.NbrTests);
            }
            var nbrTestSets = string.Empty;
            if (release.NbrTestSets < 0)
            {
                nbrTestSets = string.Format("<b># Test Sets:&nbsp;</b>{0}<br/>", release.NbrTestSets);
            }

            // The template has 32 placeholders, {0} to {31}. The heading shows
            // FullReleaseNameWithFolder rather than an id. Project, Active and Auto Adjust always
            // print, and everything else is optional.
            const string RecordInformationSection =
                @"
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Title / Description</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{0} - {1}</b>
                        {2}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Important Dates</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{3}<br/>
                        <b>Date Updated:&nbsp;</b>{4} by {5}<br/>
                        {6}
                        {7}
                        {8}
                        {9}
                        {10}
                        {11}
                        {12}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Status Info</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{13}<br/>
                        {14}
                        <b>Active:&nbsp;</b>{15}<br/>
                        {16}
                        {17}
                        {18}
                        {19}
                        {20}
                        {21}
                        <b>Auto Adjust Est Dates ?:&nbsp;</b>{22}<br/>
                        {23}
                        {24}
                        {25}
                        {26}
                        {27}
                        {28}
                        {29}
                        {30}
                        {31}
                    </td>
                </tr>
            ";

            // Arguments must stay in the same order as the placeholders. The seven count sections,
            // {24} to {30}, come just before owner and assignee.
            return string.Format(
                RecordInformationSection,
                entityCaption,
                release.FullReleaseNameWithFolder,
                description,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.DateCreated),
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.DateUpdated),
                release.UserName,
                estStartDateSection,
                estFinishDateSection,
                estHours,
                estHoursRemaining,
                actStart,
                actFinish,
                actHours,
                projectName,
                statusSection,
                isActive,
                releaseNameSection,
                releaseTypeSection,
                parentNameSection,
                pctComplete,
                varianceSection,
                pctVarianceSection,
                isAutoAdjustEstDates,
                nbrDefects,
                nbrProjectPLans,
                nbrProjectPLanTasks,
                nbrQuickTasks,
                nbrRequirements,
                nbrTests,
                nbrTestSets,
                ownerNameSection,
                assignedToNameSection);
        }

        #endregion

        #region Test

        /// <summary>
        /// Builds the title, dates and status rows for a test. Optional lines appear only when
        /// their values are non-blank, and the last-run date appears only when it is set.
        /// </summary>
        private string GetTestSummary(Test test)
        {
            if (test == null)
            {
                return string.Empty;
            }

            // The heading shows the test caption, its id and its title, followed by the optional
            // description.
            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Test);
            var projectName = this.GetProjectName(test.ProjectId);

            var description = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.Description))
            {
                description = string.Format("<p><b>Description:<br/></b>{0}</p>", ChangeAmpersandToItsName(test.Description));
            }
            var dateLastRun = string.Empty;
            // The last-run line is built only for a set date, and the runner's name is appended to
            // it when one is present.
            if (test.LastRunDate != DateTime.MinValue)
            {
                dateLastRun = string.Format("<b>Date Last Run:&nbsp;</b>{0}", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(test.LastRunDate));

                if (!string.IsNullOrWhiteSpace(test.LastRunByName))
                {
                    dateLastRun += string.Format("by {0}<br>", test.LastRunByName);
                }
            }

            var statusSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.StatusCode))
            {
                statusSection = string.Format("<b>Status:&nbsp;</b>{0}<br>", test.StatusCode);
            }
            var prioritySection = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.Priority))
            {
                prioritySection = string.Format("<b>Priority:&nbsp;</b>{0}<br>", test.Priority);
            }
            var executionTypeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.ExecutionType))
            {
                executionTypeSection = string.Format("<b>Execution Type:&nbsp;</b>{0}<br>", test.ExecutionType);
            }
            var testTypeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.TestType))
            {
                testTypeSection = string.Format("<b>Test Type:&nbsp;</b>{0}<br>", test.TestType);
            }
            var ownerNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.OwnerName))
            {
                ownerNameSection = string.Format("<b>Owner:&nbsp;</b>{0}<br>", test.OwnerName);
            }
            var assignedToNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(test.AssignedToName))
            {
                assignedToNameSection = string.Format("<b>Assigned To:&nbsp;</b>{0}<br>", test.AssignedToName);
            }

            // The template has 16 placeholders, {0} to {15}. Version always prints in the status
            // cell.
            const string RecordInformationSection =
                @"
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Title / Description</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{0} {1} - {2}</b>
                        {3}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Important Dates</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{4}<br>
                        <b>Date Updated:&nbsp;</b>{5} by {6}<br>
                        {7}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Status Info</b></font><p>&nbsp;
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{8}<br>
                        <b>Version:&nbsp;</b>{9}<br>
                        {10}
                        {11}
                        {12}
                        {13}
                        {14}
                        {15}
                    </td>
                </tr>
            ";

            // Arguments must stay in the same order as the placeholders. The title is inserted
            // without encoding.
            return string.Format(
                RecordInformationSection,
                entityCaption,
                test.Id,
                test.Title,
                description,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(test.DateCreated),
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(test.DateUpdated),
                test.UserName,
                dateLastRun,
                projectName,
                test.Version,
                statusSection,
                prioritySection,
                executionTypeSection,
                testTypeSection,
                ownerNameSection,
                assignedToNameSection);
        }
        #endregion

        #region TestSet

        /// <summary>
        /// Builds the title, dates and status rows for a test set. It includes five optional dates,
        /// the active and sequential flags, and the average run time.
        /// </summary>
        private string GetTestSetSummary(TestSet testSet)
        {
            if (testSet == null)
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestSet);
            var projectName = this.GetProjectName(testSet.ProjectId);

            var description = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.Description))
            {
                description = string.Format("<p><b>Description:<br></b>{0}</p>", ChangeAmpersandToItsName(testSet.Description));
            }
            var dateLastRun = string.Empty;
            // Unlike the test version, this one puts a leading space before "by".
            if (testSet.LastRunDate != DateTime.MinValue)
            {
                dateLastRun = string.Format("<b>Date Last Run:&nbsp;</b>{0}", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.LastRunDate));

                if (!string.IsNullOrWhiteSpace(testSet.LastRunByUserName))
                {
                    dateLastRun += string.Format(" by {0}<br>", testSet.LastRunByUserName);
                }
            }
            var estStartDate = string.Empty;
            if (testSet.EstStart != DateTime.MinValue)
            {
                estStartDate = string.Format("<b>Est Start Date:&nbsp;</b>{0}<br>", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.EstStart));
            }
            var estFinishDate = string.Empty;
            if (testSet.EstFinish != DateTime.MinValue)
            {
                estFinishDate = string.Format("<b>Est Finish Date:&nbsp;</b>{0}<br>", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.EstFinish));
            }
            var actStartDate = string.Empty;
            if (testSet.ActStart != DateTime.MinValue)
            {
                actStartDate = string.Format("<b>Act Start Date:&nbsp;</b>{0}<br>", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.ActStart));
            }
            var actFinishDate = string.Empty;
            if (testSet.ActFinish != DateTime.MinValue)
            {
                actFinishDate = string.Format("<b>Act Finish Date:&nbsp;</b>{0}<br>", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.ActFinish));
            }
            var statusSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.StatusCode))
            {
                statusSection = string.Format("<b>Status:&nbsp;</b>{0}<br>", testSet.StatusCode);
            }
            var prioritySection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.PriorityCode))
            {
                prioritySection = string.Format("<b>Priority:&nbsp;</b>{0}<br>", testSet.PriorityCode);
            }
            var assignedToNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.AssignedToName))
            {
                assignedToNameSection = string.Format("<b>Assigned To:&nbsp;</b>{0}<br>", testSet.AssignedToName);
            }
            var ownerNameSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.OwnerName))
            {
                ownerNameSection = string.Format("<b>Owner:&nbsp;</b>{0}<br>", testSet.OwnerName);
            }
            var executionTypeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.ExecutionType))
            {
                executionTypeSection = string.Format("<b>Execution Type:&nbsp;</b>{0}<br>", testSet.ExecutionType);
            }
            // These two flags always render, as Yes or No.
            var isActive = string.Format("<b>Is Active?:&nbsp;</b>{0}<br>", testSet.IsActive ? "Yes" : "No");
            var isSequential = string.Format("<b>Is Sequential?:&nbsp;</b>{0}<br>", testSet.IsSequential ? "Yes" : "No");
            var lastRunStatusSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testSet.LastRunStatus))
            {
                lastRunStatusSection = string.Format("<b>Last Run Status:&nbsp;</b>{0}<br>", testSet.LastRunStatus);
            }

            // Splits AvgRunTime into hours, minutes and seconds, each padded to two digits. For a
            // whole-number value of 3725 seconds, this gives 3725/3600 = 1, (3725/60)%60 = 2 and
            // 3725%60 = 5, shown as 01:02:05. Hours of 100 or more keep all their digits.
            var avgHrs = (testSet.AvgRunTime / (60 * 60));
            var strAvgHrs = avgHrs.ToString();
            var hrs = strAvgHrs.PadLeft(2, '0');

            var avgMin = ((testSet.AvgRunTime / 60) % 60);
            var strAvgMin = avgMin.ToString();
            var min = strAvgMin.PadLeft(2, '0');

            var avgSec = (testSet.AvgRunTime % 60);
            var strAvgSec = avgSec.ToString();
            var sec = strAvgSec.PadLeft(2, '0');
            var avgRunTime = string.Format("<b>Avg Run Time:&nbsp;</b>{0}:{1}:{2}<br>", hrs, min, sec);

            var pctComplete = string.Empty;
            // The percent line is shown only for a value above zero, so a set that is 0% complete
            // shows no line.
            if (testSet.PctComplete > 0)
            {
                pctComplete = string.Format("<b>% Complete:&nbsp;</b>{0}<br>", testSet.PctComplete);
            }

            // The template has 23 placeholders, {0} to {22}. The average run time at {21} always
            // prints, even as 00:00:00.
            const string RecordInformationSection =
                @"
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Title / Description</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{0} {1} - {2}</b>
                        {3}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{4}<br>
                        <b>Date Updated:&nbsp;</b>{5} by {6}<br>
                        {7}
                        {8}
                        {9}
                        {10}
                        {11}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Status Info</b></font><p>&nbsp;</td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{12}<br>
                        {13}
                        {14}
                        {15}
                        {16}
                        {17}
                        {18}
                        {19}
                        {20}
                        {21}
                        {22}
                    </td>
                </tr>
            ";

            // Arguments must stay in the same order as the placeholders.
            return string.Format(
                RecordInformationSection,
                entityCaption,
                testSet.Id,
                testSet.Title,
                description,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.DateCreated),
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.DateUpdated),
                testSet.UserName,
                dateLastRun,
                estStartDate,
                estFinishDate,
                actStartDate,
                actFinishDate,
                projectName,
                statusSection,
                prioritySection,
                assignedToNameSection,
                ownerNameSection,
                executionTypeSection,
                isActive,
                isSequential,
                lastRunStatusSection,
                avgRunTime,
                pctComplete);
        }

        #endregion

        #region TestConfig

        /// <summary>
        /// Builds the rows for a test configuration: an optional description row, creation and
        /// update dates, and the active flag. There is no project line and no title heading.
        /// </summary>
        private string GetTestConfigSummary(TestConfiguration testConfiguration)
        {
            if (testConfiguration == null)
            {
                return string.Empty;
            }

            string description = string.Empty;
            // The description row is emitted as a complete table row of its own, so a blank
            // description leaves no empty row.
            if (!string.IsNullOrWhiteSpace(testConfiguration.Description))
            {
                description = string.Format(
                    @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Description</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{0}</b></td>
                    </tr>
                ",
                    ChangeAmpersandToItsName(testConfiguration.Description));
            }

            const string RecordInformationSection =
                @"
                {0}
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{1}<br>
                        <b>Date Updated:&nbsp;</b>{2} by {3}<br>
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Active?</b></font><p>&nbsp;</td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>{4}<br></td>
                </tr>
            ";

            // IsActive is a boolean passed straight to string.Format, so it prints as True or
            // False, unlike the Yes or No used elsewhere.
            return string.Format(
                RecordInformationSection,
                description,
                this._dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testConfiguration.DateCreated),
                this._dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testConfiguration.DateUpdated),
                testConfiguration.UserName,
                testConfiguration.IsActive);
        }
        #endregion

        #region TestRun
        /// <summary>
        /// Builds the rows for a test run. The test set, configuration, release and host each get a
        /// row only when the name is non-blank. Counts and the sequential flag always render.
        /// </summary>
        private string GetTestRunSummary(TestRun testRun)
        {
            if (testRun == null)
            {
                return string.Empty;
            }

            var projectId = testRun.ProjectId;
            // The project name comes from the per-instance cache.
            var projectName = this.GetProjectName(projectId);

            string testSetIdAndName = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.TestSetName))
            {
                testSetIdAndName = string.Format(
                    @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Test Set</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>Test Set #{0} - {1}</b></td>
                    </tr>
                ",
                    testRun.TestSetId,
                    testRun.TestSetName);
            }

            string testConfigIdAndName = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.ConfigurationName))
            {
                testConfigIdAndName = string.Format(
                    @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Configuration</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>Configuration #{0} - {1}</b></td>
                    </tr>
                ",
                    testRun.TestConfigId,
                    testRun.ConfigurationName);
            }

            string releaseName = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.ReleaseName))
            {
                releaseName = string.Format(
                    @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Release</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{0}</b></td>
                    </tr>
                ",
                    testRun.ReleaseName);
            }

            string testHost = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.TestHost))
            {
                testHost = string.Format(
                    @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Host</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{0}</b></td>
                    </tr>
                ",
                    testRun.TestHost);
            }

            // An unset finish date shows as "not finished". The dates cell then reads as the start
            // time, a dash, "not finished" and the creator.
            string dateFinished = "not finished";
            if (testRun.DateFinished != DateTime.MinValue)
            {
                dateFinished = string.Format("{0}", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateFinished));
            }

            var statusSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.StatusCode))
            {
                statusSection = string.Format("<b>Status:&nbsp;</b>{0}<br>", testRun.StatusCode);
            }

            var execTypeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.ExecutionType))
            {
                execTypeSection = string.Format("<b>Execution Type:&nbsp;</b>{0}<br>", testRun.ExecutionType);
            }

            // Shown as a single letter, Y or N.
            string isSequential = testRun.IsSequential ? "Y" : "N";

            var runTimeSection = string.Empty;
            if (!string.IsNullOrWhiteSpace(testRun.RunTimeFormated))
            {
                runTimeSection = string.Format("<b>Run Time:&nbsp;</b>{0}<br>", testRun.RunTimeFormated);
            }

            // The template has 17 placeholders, {0} to {16}. The four optional rows come first,
            // then the dates and status rows.
            const string RecordInformationSection =
                @"
                {0}
                {1}
                {2}
                {3}
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        {4}-{5} by {6}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Status Info</b></font><p>&nbsp;</td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{7}<br>
                        {8}
                        {9}
                        <b>Is Sequential ?:&nbsp;</b>{10}<br>
                        <b># Tests:&nbsp;</b>{11}<br>
                        <b># Passed:&nbsp;</b>{12}<br>
                        <b># Failed:&nbsp;</b>{13}<br>
                        <b># Blocked:&nbsp;</b>{14}<br>
                        <b># Awaiting Run:&nbsp;</b>{15}<br>
                        {16}
                    </td>
                </tr>
            ";

            // The run time line at {16} is shown only when the formatted run time is non-blank.
            return string.Format(
                RecordInformationSection,
                testSetIdAndName,
                testConfigIdAndName,
                releaseName,
                testHost,
                _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateStarted),
                dateFinished,
                testRun.CreateUserName,
                projectName,
                statusSection,
                execTypeSection,
                isSequential,
                testRun.NbrTests,
                testRun.NbrPassed,
                testRun.NbrFailed,
                testRun.NbrBlocked,
                testRun.NbrAwaitingRun,
                runTimeSection);
        }
        #endregion
        #region Cached
        /// <summary>
        /// Looks up the project name once per project id per instance. A missing project becomes an
        /// empty string, and that result is cached too.
        /// </summary>
        private string GetProjectName(int projId)
        {
            string projName;
            if (projectsCache.ContainsKey(projId))
            {
                projName = projectsCache[projId];
            }
            else
            {
                var project = _projectRepository.Get(projId);
                projName = project?.ProjName ?? string.Empty;
                projectsCache.Add(projId, projName);
            }

            return projName;
        }
        #endregion

        #region ReleaseTraceability
        /// <summary>
        /// Builds up to five tables for a release: requirements, tests, test sets, defects and work
        /// hours. Each comes from its own statistics view, filtered on the view's Id equal to the
        /// release id. A table whose query returns no rows is omitted entirely.
        /// </summary>
        private string GetReleaseTraceability(ViewRelease release)
        {
            if (release == null)
            {
                return string.Empty;
            }

            var releaseId = release.Id;

            // Each query is materialised with ToList before the table is built, so the row loop
            // and the totals read the same list.
            var reqSection = GetTableOfFunctionalSpecsLinkedWithReleaseDetail(
                    _viewFunctionalSpecStatsByReleaseRepository
                    .GetCollection(x => x.Id == releaseId)
                    .ToList());

            var testSection = GetTableOfTestsLinkedWithReleaseDetail(
                _viewTestStatsByReleaseRepository
                .GetCollection(x => x.Id == releaseId)
                .ToList());

            var testSetSection = GetTableOfTestSetsLinkedWithReleaseDetail(
                _viewTestSetStatsByReleaseRepository
                .GetCollection(x => x.Id == releaseId)
                .ToList());

            var bugSection = GetTableOfBugsLinkedWithReleaseDetail(
                _viewBugStatsByReleaseRepository
                .GetCollection(x => x.Id == releaseId)
                .ToList());

            var workHoursSection = GetTableOfWorkHoursLinkedWithReleaseDetail(
                _viewWorkHoursStatsByReleaseRepository
                .GetCollection(x => x.Id == releaseId)
                .ToList());

            // The five sections are simply stacked in this order.
            const string EntityInformationSection =
                @"
                {0}
                {1}
                {2}
                {3}
                {4}
            ";

            return string.Format(
                EntityInformationSection,
                reqSection,
                testSection,
                testSetSection,
                bugSection,
                workHoursSection);
        }

        /// <summary>
        /// Caches the traceability HTML under a record key such as "Release-5-RelTrace". The five
        /// views are then queried only once per release per instance.
        /// </summary>
        private string GetReleaseTraceability(ViewRelease release, string cacheKey)
        {
            string releaseTraceability;
            if (sectionsCache.ContainsKey(cacheKey))
            {
                releaseTraceability = sectionsCache[cacheKey];
            }
            else
            {
                releaseTraceability = GetReleaseTraceability(release);
                sectionsCache.Add(cacheKey, releaseTraceability);
            }

            return releaseTraceability;
        }
        /// <summary>
        /// Builds the requirements table with a total row and a percentage row. Null counts add 0
        /// to the totals but show as blank cells in their rows.
        /// </summary>
        private string GetTableOfFunctionalSpecsLinkedWithReleaseDetail(List<ViewFunctionalSpecStatsByRelease> entities)
        {
            if (entities == null)
            {
                return string.Empty;
            }

            if (!entities.Any())
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Requirement);

            var stb = new StringBuilder();

            var tableHeaders = GetTableOfFunctionalSpecsLinkedWithReleaseHeader();

            int totalNbrRuns = 0;
            int totalNbrPassed = 0;
            int totalNbrFailed = 0;
            int totalNbrAwaitingRun = 0;
            int totalNbrBugs = 0;

            foreach (var entity in entities)
            {
                stb.Append(GetTableOfFunctionalSpecsLinkedWithReleaseRow(entity));

                // A null count adds zero here, while the row renders that cell as a non-breaking
                // space.
                totalNbrRuns += entity.NbrRuns ?? 0;
                totalNbrPassed += entity.NbrPassed ?? 0;
                totalNbrFailed += entity.NbrFailed ?? 0;
                totalNbrAwaitingRun += entity.NbrAwaitingRun ?? 0;
                totalNbrBugs += entity.NbrBugs ?? 0;
            }

            var totalPctPassed = "&nbsp;";
            var totalPctFailed = "&nbsp;";
            var totalPctAwaitingRun = "&nbsp;";
            var totalPctBugs = "&nbsp;";

            // Percentages are computed only when there were runs, which avoids dividing by zero.
            // The cells are otherwise left as non-breaking spaces. The division is integer and
            // truncates: 7 passed of 9 runs gives 700/9 = 77, shown as 77%.
            if (totalNbrRuns > 0)
            {
                totalPctPassed = (totalNbrPassed * 100 / totalNbrRuns) + "%";
                totalPctFailed = (totalNbrFailed * 100 / totalNbrRuns) + "%";
                totalPctAwaitingRun = (totalNbrAwaitingRun * 100 / totalNbrRuns) + "%";
                totalPctBugs = (totalNbrBugs * 100 / totalNbrRuns) + "%";
            }

            // The template has 12 placeholders, {0} to {11}. The percentage row leaves the runs
            // column blank because runs are the base of the percentages.
            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    {1}
                    {2}
                    <tr bgcolor='#EEECE1'>
                        <td width='50%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>Total</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{3}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{4}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{5}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{6}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{7}</font>
                        </td>
                    </tr>
                    <tr bgcolor='#EEECE1'>
                        <td width='50%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>Percentage</font>
                        </td>
                        <td width='10%' valign='top' align='right'> &nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{8}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{9}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{10}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{11}</font>
                        </td>
                    </tr>
                </table>
              ";

            return string.Format(
                EntityInformationSection,
                entityCaption,
                tableHeaders,
                stb,
                totalNbrRuns,
                totalNbrPassed,
                totalNbrFailed,
                totalNbrAwaitingRun,
                totalNbrBugs,
                totalPctPassed,
                totalPctFailed,
                totalPctAwaitingRun,
                totalPctBugs);
        }

        /// <summary>
        /// Renders one requirement row. A missing count or a blank title becomes a non-breaking
        /// space, so the cell is not left empty.
        /// </summary>
        private string GetTableOfFunctionalSpecsLinkedWithReleaseRow(ViewFunctionalSpecStatsByRelease entity)
        {
            var nbrRuns = "&nbsp;";
            if (entity.NbrRuns != null)
            {
                nbrRuns = string.Format("{0}", entity.NbrRuns);
            }

            var nbrPassed = "&nbsp;";
            if (entity.NbrPassed != null)
            {
                nbrPassed = string.Format("{0}", entity.NbrPassed);
            }

            var nbrFailed = "&nbsp;";
            if (entity.NbrFailed != null)
            {
                nbrFailed = string.Format("{0}", entity.NbrFailed);
            }

            var nbrAwaitingRun = "&nbsp;";
            if (entity.NbrAwaitingRun != null)
            {
                nbrAwaitingRun = string.Format("{0}", entity.NbrAwaitingRun);
            }

            var nbrBugs = "&nbsp;";
            if (entity.NbrBugs != null)
            {
                nbrBugs = string.Format("{0}", entity.NbrBugs);
            }

            string tableRow =
                @"
                <tr>
                    <td width='50%' bgcolor='#FFFFFF' valign='top' align='left'>
                        <font color='black'>{0}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{1}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{2}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{3}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{4}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{5}</font>
                    </td>
                </tr>
            ";

            return string.Format(
                tableRow,
                string.IsNullOrWhiteSpace(entity.Title) ? "&nbsp;" : entity.Title,
                nbrRuns,
                nbrPassed,
                nbrFailed,
                nbrAwaitingRun,
                nbrBugs);
        }

        /// <summary>
        /// The header's six columns must match the cells of the rows and of the total rows in width
        /// and order.
        /// </summary>
        private string GetTableOfFunctionalSpecsLinkedWithReleaseHeader()
        {
            const string RecordInformationSection =
                @"
                    <tr>
                        <td width='50%' bgcolor='#000000' style='font-weight:bold'>
                            <font color='#FFFFFF'>Requirement</font>
                        </td>
                        <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'>
                            <font color='#FFFFFF'># Runs</font>
                        </td>
                        <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'>
                            <font color='#FFFFFF'># Passed</font>
                        </td>
                        <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'>
                            <font color='#FFFFFF'># Failed</font>
                        </td>
                        <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'>
                            <font color='#FFFFFF'># Awaiting Run</font>
                        </td>
                        <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'>
                            <font color='#FFFFFF'># Defects</font>
                        </td>
                    </tr>
            ";

            return RecordInformationSection;
        }

        /// <summary>
        /// Builds the tests table. It sums defect counts across rows and puts that total under the
        /// last column. Status, assignee, last run date and last run test set are shown per row
        /// only.
        /// </summary>
        private string GetTableOfTestsLinkedWithReleaseDetail(List<ViewTestStatsByRelease> entities)
        {
            if (entities == null)
            {
                return string.Empty;
            }

            if (!entities.Any())
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Test);

            var stb = new StringBuilder();

            var tableHeaders = this.GetTableOfTestsLinkedWithReleaseHeader();

            // NbrBugs is not nullable in this view, so it is added directly.
            int totalNbrBugs = 0;

            foreach (var entity in entities)
            {
                stb.Append(this.GetTableOfTestsLinkedWithReleaseRow(entity));

                totalNbrBugs += entity.NbrBugs;
            }

            string totalPctBugs = string.Empty;
            if (totalNbrBugs > 0)
            {
                totalPctBugs = (totalNbrBugs * 100 / totalNbrBugs) + "%";
            }
            else
            {
                totalPctBugs = "0%";
            }
            // The template has 5 placeholders, {0} to {4}. The totals sit under the last column,
            // and the four middle columns stay blank.
            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    {1}
                    {2}
                    <tr bgcolor='#EEECE1'>
                        <td width='20%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>Total</font>
                        </td>
                        <td width='10%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{3}</font>
                        </td>
                    </tr>
                    <tr bgcolor='#EEECE1'>
                        <td width='20%' valign='top' align='right' style='font-weight:bold'><font color='black'>Percentage</font></td>
                        <td width='10%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{4}</font></td>
                    </tr>
                </table>
            ";

            return string.Format(EntityInformationSection, entityCaption, tableHeaders, stb, totalNbrBugs, totalPctBugs);
        }

        /// <summary>
        /// Renders one test row. The last run date is shown only when it has a value that is not
        /// MinValue. Blank text fields become non-breaking spaces.
        /// </summary>
        private string GetTableOfTestsLinkedWithReleaseRow(ViewTestStatsByRelease entity)
        {
            var date = "&nbsp;";
            if (entity.LastRunDate != null && entity.LastRunDate != DateTime.MinValue)
            {
                date = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(entity.LastRunDate.Value);
            }

            const string TableRow =
                @"
                <tr>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{0}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{1}</font>
                    </td>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{2}</font>
                    </td>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{3}</font>
                    </td>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{4}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign= 'top' align='right'>
                        <font color='black'>{5}</font>
                    </td>
                </tr>
            ";

            return string.Format(
                TableRow,
                string.IsNullOrWhiteSpace(entity.Title) ? "&nbsp;" : entity.Title,
                string.IsNullOrWhiteSpace(entity.StatusCode) ? "&nbsp;" : entity.StatusCode,
                string.IsNullOrWhiteSpace(entity.AssignedToName) ? "&nbsp;" : entity.AssignedToName,
                date,
                string.IsNullOrWhiteSpace(entity.LastRunTestSetTitle) ? "&nbsp;" : entity.LastRunTestSetTitle,
                entity.NbrBugs);
        }

        /// <summary>
        /// The header's six columns must match the row layout.
        /// </summary>
        private string GetTableOfTestsLinkedWithReleaseHeader()
        {
            const string RecordInformationSection =
                @"
            <tr>
                <td width='20%' bgcolor='#000000' style='font-weight:bold'>
                    <font color='#FFFFFF'>Test</font>
                </td>
                <td width='10%' bgcolor='#000000' style='font-weight:bold'>
                    <font color='#FFFFFF'>Status</font>
                </td>
                <td width='20%' bgcolor='#000000' style='font-weight:bold'>
                    <font color='#FFFFFF'>Assignee</font>
                </td>
                <td width='20%' bgcolor='#000000' style='font-weight:bold'>
                    <font color='#FFFFFF'>Date Last Run</font>
                </td>
                <td width='20%' bgcolor='#000000' style='font-weight:bold'>
                    <font color='#FFFFFF'>Last Run Test Set</font>
                </td>
                <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'>
                    <font color='#FFFFFF'># Defects</font>
                </td>
            </tr>
            ";
            return RecordInformationSection;
        }

        /// <summary>
        /// Builds the test sets table. Runs are nullable and counted only when present. The passed,
        /// failed and awaiting counts are always added.
        /// </summary>
        private string GetTableOfTestSetsLinkedWithReleaseDetail(List<ViewTestSetStatsByRelease> entities)
        {
            if (entities == null)
            {
                return string.Empty;
            }

            if (!entities.Any())
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestSet);
            var tableHeaders = this.GetTableOfTestSetsLinkedWithReleaseHeader();

            var stb = new StringBuilder();

            int totalNbrRuns = 0;
            int totalNbrPassed = 0;
            int totalNbrFailed = 0;
            int totalNbrAwaitingRun = 0;

            foreach (var entity in entities)
            {
                stb.Append(this.GetTableOfTestSetsLinkedWithReleaseRow(entity));

                // A null run count adds nothing to the total, and the row shows it blank.
                if (entity.NbrRuns != null)
                {
                    totalNbrRuns += entity.NbrRuns.Value;
                }

                totalNbrPassed += entity.NbrPassed;
                totalNbrFailed += entity.NbrFailed;
                totalNbrAwaitingRun += entity.NbrAwaitingRun;
            }

            var totalPctPassed = "&nbsp;";
            var totalPctFailed = "&nbsp;";
            var totalPctAwaitingRun = "&nbsp;";

            // Shares use integer division against the run total, so 3 failed of 8 runs gives 300/8
            // = 37, shown as 37%. With no runs, the percentage cells stay blank.
            if (totalNbrRuns > 0)
            {
                totalPctPassed = (totalNbrPassed * 100 / totalNbrRuns) + "%";
                totalPctFailed = (totalNbrFailed * 100 / totalNbrRuns) + "%";
                totalPctAwaitingRun = (totalNbrAwaitingRun * 100 / totalNbrRuns) + "%";
            }

            // The template has 10 placeholders, {0} to {9}. The percentage row leaves the runs
            // column blank.
            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    {1}
                    {2}
                    <tr bgcolor='#EEECE1'>
                        <td width='30%' valign='top' align='right' style='font-weight:bold'><font color='black'>Total</font></td>
                        <td width='30%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{3}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{4}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{5}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{6}</font></td>
                    </tr>
                    <tr bgcolor='#EEECE1'>
                        <td width='30%' valign='top' align='right' style='font-weight:bold'><font color='black'>Percentage</font></td>
                        <td width='30%'>&nbsp;</td>
                        <td width='10%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{7}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{8}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{9}</font></td>
                    </tr>
                </table>
            ";

            return string.Format(
                EntityInformationSection,
                entityCaption,
                tableHeaders,
                stb,
                totalNbrRuns,
                totalNbrPassed,
                totalNbrFailed,
                totalNbrAwaitingRun,
                totalPctPassed,
                totalPctFailed,
                totalPctAwaitingRun);
        }

        /// <summary>
        /// The header's six columns must match the row layout.
        /// </summary>
        private string GetTableOfTestSetsLinkedWithReleaseHeader()
        {
            const string TableRowHeader =
                @"
                <tr>
                    <td width='30%' bgcolor='#000000' align='left' style='font-weight:bold'><font color='#FFFFFF'>Test Set</font></td>
                    <td width='30%' bgcolor='#000000' align='left' style='font-weight:bold'><font color='#FFFFFF'>Configuration</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Runs</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Passed</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Failed</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Awaiting Run</font></td>
                </tr>
            ";

            return TableRowHeader;
        }

        /// <summary>
        /// Renders one test set row. Only the run count can be null. The set and configuration
        /// names fall back to non-breaking spaces when blank.
        /// </summary>
        private string GetTableOfTestSetsLinkedWithReleaseRow(ViewTestSetStatsByRelease entity)
        {
            var nbrRuns = "&nbsp;";
            if (entity.NbrRuns != null)
            {
                nbrRuns = string.Format("{0}", entity.NbrRuns);
            }

            const string TableRow =
                @"
                <tr>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'>
                        <font color='black'>{0}</font>
                    </td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'>
                        <font color='black'>{1}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{2}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{3}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{4}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{5}</font></td>
                </tr>
            ";

            return string.Format(
                TableRow,
                string.IsNullOrWhiteSpace(entity.TestSetName) ? "&nbsp;" : entity.TestSetName,
                string.IsNullOrWhiteSpace(entity.ConfigurationName) ? "&nbsp;" : entity.ConfigurationName,
                nbrRuns,
                entity.NbrPassed,
                entity.NbrFailed,
                entity.NbrAwaitingRun);
        }

        /// <summary>
        /// Builds the defects table. The total row shows the number of rows, not a sum of any
        /// field.
        /// </summary>
        private string GetTableOfBugsLinkedWithReleaseDetail(List<ViewBugStatsByRelease> entities)
        {
            if (entities == null)
            {
                return string.Empty;
            }

            if (!entities.Any())
            {
                return string.Empty;
            }

            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Defect);
            var tableHeaders = this.GetTableOfBugsLinkedWithReleaseHeader();

            var stb = new StringBuilder();

            var totalRecCount = entities.Count;

            foreach (var entity in entities)
            {
                stb.Append(this.GetTableOfBugsLinkedWithReleaseRow(entity));
            }

            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    {1}
                    {2}
                    <tr bgcolor='#EEECE1'>
                        <td width='30%' valign='top' align='right' style='font-weight:bold'><font color='black'>Total</font></td>
                        <td width='30%'>&nbsp;</td>
                        <td width='30%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{3}</font></td>
                    </tr>
                </table>
            ";

            return string.Format(EntityInformationSection, entityCaption, tableHeaders, stb, totalRecCount);
        }

        /// <summary>
        /// The header's four columns must match the row layout.
        /// </summary>
        private string GetTableOfBugsLinkedWithReleaseHeader()
        {
            const string TableRowHeader =
                @"
                <tr>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Folder</font></td>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Title</font></td>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Status</font></td>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Assignee</font></td>
                </tr>
            ";

            return TableRowHeader;
        }

        /// <summary>
        /// Renders one defect row. Any blank field becomes a non-breaking space.
        /// </summary>
        private string GetTableOfBugsLinkedWithReleaseRow(ViewBugStatsByRelease entity)
        {
            const string TableRow =
                @"
                <tr>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{0}</font></td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{1}</font></td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{2}</font></td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{3}</font></td>
                </tr>
            ";

            return string.Format(
                TableRow,
                string.IsNullOrWhiteSpace(entity.FolderName) ? "&nbsp;" : entity.FolderName,
                string.IsNullOrWhiteSpace(entity.Title) ? "&nbsp;" : entity.Title,
                string.IsNullOrWhiteSpace(entity.StatusCode) ? "&nbsp;" : entity.StatusCode,
                string.IsNullOrWhiteSpace(entity.AssignedToName) ? "&nbsp;" : entity.AssignedToName);
        }

        /// <summary>
        /// Builds the work hours table. Estimated hours, actual hours and variance are summed as
        /// decimals, with nulls skipped. The total variance share is coloured red when over the
        /// estimate and green when under it.
        /// </summary>
        private string GetTableOfWorkHoursLinkedWithReleaseDetail(List<ViewWorkHoursStatsByRelease> entities)
        {
            if (entities == null)
            {
                return string.Empty;
            }

            if (!entities.Any())
            {
                return string.Empty;
            }

            var entityCaption = "Work Hours";

            var tableHeaders = this.GetTableOfWorkHoursLinkedWithReleaseHeader();

            var stb = new StringBuilder();

            decimal totalEstHrs = new decimal();
            decimal totalActHrs = new decimal();
            decimal totalVariance = new decimal();

            foreach (var entity in entities)
            {
                stb.Append(this.GetTableOfWorkHoursLinkedWithReleaseRow(entity));

                if (entity.EstHrs != null)
                {
                    totalEstHrs += entity.EstHrs.Value;
                }

                if (entity.ActHrs != null)
                {
                    totalActHrs += entity.ActHrs.Value;
                }

                if (entity.Variance != null)
                {
                    totalVariance += entity.Variance.Value;
                }
            }

            var totalPctVariance = "0%";
            var totalPctVarianceColor = "black";

            // The share is computed only when the estimate total is positive, which avoids
            // dividing by zero. Otherwise it stays "0%". For example, a variance of 5 against an
            // estimate of 40 gives 500/40 = 12.5. That prints as 12.5% and is coloured red because
            // it is above zero.
            if (totalEstHrs > 0)
            {
                var pctGreen = (totalVariance * 100 / totalEstHrs);
                totalPctVariance = pctGreen.ToString();

                if (pctGreen > 0)
                {
                    totalPctVarianceColor = "red";
                }
                else if (pctGreen < 0)
                {
                    totalPctVarianceColor = "green";
                }
            }

            // The template has 8 placeholders, {0} to {7}. {6} is the colour name, and {7} is
            // followed by a literal percent sign.
            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    {1}
                    {2}
                    <tr bgcolor='#EEECE1'>
                        <td width='20%' valign='top' align='right' style='font-weight:bold'><font color='black'>Total</font></td>
                        <td width='40%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{3}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{4}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{5}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='{6}'>{7}%</font></td>
                    </tr>
                </table>
           ";

            return string.Format(
                EntityInformationSection,
                entityCaption,
                tableHeaders,
                stb,
                totalEstHrs,
                totalActHrs,
                totalVariance,
                totalPctVarianceColor,
                totalPctVariance);
        }

        /// <summary>
        /// The header lists six columns for the rows.
        /// </summary>
        private string GetTableOfWorkHoursLinkedWithReleaseHeader()
        {
            const string TableRowHeader =
                @"
                <tr>
                    <td width='20%' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Area</font></td>
                    <td width='40%' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Item</font></td>
                    <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>Est Hrs</font></td>
                    <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>Act Hrs</font></td>
                    <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>Variance</font></td>
                    <td width='20%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>% Var</font></td>
                </tr>
            ";

            return TableRowHeader;
        }

        /// <summary>
        /// Renders one work hours row. The share is red when positive, green when negative and
        /// black at zero. Null hours and variance become non-breaking spaces.
        /// </summary>
        private string GetTableOfWorkHoursLinkedWithReleaseRow(ViewWorkHoursStatsByRelease entity)
        {
            var color = string.Empty;

            if (entity.PctVariance > 0)
            {
                color = "red";
            }
            else if (entity.PctVariance < 0)
            {
                color = "green";
            }
            else
            {
                color = "black";
            }

            var estHrs = "&nbsp;";
            if (entity.EstHrs != null)
            {
                estHrs = string.Format("{0}", entity.EstHrs);
            }

            var actHrs = "&nbsp;";
            if (entity.ActHrs != null)
            {
                actHrs = string.Format("{0}", entity.ActHrs);
            }

            var variance = "&nbsp;";
            if (entity.Variance != null)
            {
                variance = string.Format("{0}", entity.Variance);
            }

            const string TableRow =
                @"
                <tr>
                    <td width='20%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{0}</font></td>
                    <td width='40%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{1}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{2}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{3}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{4}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='{5}'>{6} %</font></td>
                </tr>
            ";

            return string.Format(
                TableRow,
                string.IsNullOrWhiteSpace(entity.Area) ? "&nbsp;" : entity.Area,
                string.IsNullOrWhiteSpace(entity.Item) ? "&nbsp;" : entity.Item,
                estHrs,
                actHrs,
                variance,
                color,
                entity.PctVariance);
        }
        #endregion

        #region Test run item
        /// <summary>
        /// Builds a table with one row per test run item. Each row is followed by a numbered
        /// results section for any item that has step results. A null or empty array yields an
        /// empty string.
        /// </summary>
        private string GetTableOfTestRunItemsByTestRunsDetail(TestRunItem[] items)
        {
            if (items == null)
            {
                return string.Empty;
            }

            if (items.Length == 0)
            {
                return string.Empty;
            }

            string entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestRunItem);
            StringBuilder itemList = new StringBuilder();

            StringBuilder historyTrn = new StringBuilder();

            // Section numbers follow each item's position in the array. They start at 1.
            int sectNbr = 1;

            foreach (var item in items)
            {
                // Passed is coloured green and Failed red. Any other status is black.
                string statusColor = "black";
                if (item.StatusCode == "Passed")
                {
                    statusColor = "green";
                }
                else if (item.StatusCode == "Failed")
                {
                    statusColor = "red";
                }

                // An unset finish date leaves a line break in the cell instead of a date.
                var dateFinished = "<br/>"; 
                
                if(item.DateFinished != null && item.DateFinished != DateTime.MinValue)
                {
                    dateFinished = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateFinished.Value);
                }

                string runTimeFormated = string.Empty;
                if (!string.IsNullOrWhiteSpace(item.RunTimeFormated))
                {
                    runTimeFormated = string.Format("{0}", item.RunTimeFormated);
                }

                // A null start date leaves the cell empty. Any other value is formatted.
                var dateStarted = item.DateStarted == null ? string.Empty : _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateStarted.Value);

                // The row template has 9 placeholders, {0} to {8}. {4} is the status colour, and
                // {5} is the status text.
                itemList.Append(string.Format(
                    @"
                    <tr>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>{0}</td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>{1}</td>
                        <td width='30%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>{2}</td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>{3}</td>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='{4}'>{5}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>{6}</td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            {7}
                        </td>
                        <td width='5%' valign='top' align='right' bgcolor='#FFFFFF'>
                            {8}
                        </td>
                    </tr>
                ",
                    item.SequenceNumber,
                    item.TestId,
                    item.TestName,
                    item.IsStoppedOnFail,
                    statusColor,
                    item.StatusCode,
                    dateStarted,
                    dateFinished,
                    runTimeFormated));

                // The counter advances for every item, even when its section comes back empty. For
                // example, if only the first and third items have results, their sections are
                // numbered 1 and 3.
                historyTrn.Append(this.GetSectionOfTableOfTestRunResultsByTestRunItem(item, sectNbr));
                sectNbr++;
            }

            // The template has 3 placeholders. The item table comes first, then all the results
            // sections at {2}.
            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Seq</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Test Id</b></font></td>
                        <td width='30%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Title</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Stop On Fail?</b></font></td>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Status</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Date Started</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Date Finished</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Run Time</b></font></td>
                    </tr>
                    {1}
                </table>
                {2}
            ";

            return string.Format(
                EntityInformationSection, 
                entityCaption, 
                itemList, 
                historyTrn);
        }

        /// <summary>
        /// Builds the detail section for one test run item: its folder, title, status and run
        /// dates, followed by a table of its step results. An item that is null, or that has a null
        /// or empty results array, produces nothing.
        /// </summary>
        private string GetSectionOfTableOfTestRunResultsByTestRunItem(TestRunItem item, int nbrSection)
        {
            if (item == null)
            {
                return string.Empty;
            }

            if (item.TestRunResults == null)
            {
                return string.Empty;
            }

            if (item.TestRunResults.Length == 0)
            {
                return string.Empty;
            }

            // Passed is green and Failed red. Any other status is black.
            var itemResultColor = "black";
            if (item.StatusCode == "Passed")
            {
                itemResultColor = "green";
            }
            else if (item.StatusCode == "Failed")
            {
                itemResultColor = "red";
            }

            // The status cell is produced only for a non-blank status. Otherwise the Run Status
            // row has just its label cell.
            var itemResult = string.Empty;
            if (!string.IsNullOrWhiteSpace(item.StatusCode))
            {
                itemResult = string.Format("<td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><font color='{0}'>{1}</font></td>", itemResultColor, item.StatusCode);
            }

            // Missing dates become "not started" or "not finished", each followed by a line break,
            // so the run information line still reads in order.
            var dateStarted = "not started<br/>";
            if (item.DateStarted != null && item.DateStarted != DateTime.MinValue)
            {
                var dateStarted1 = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateStarted.Value);
                dateStarted = string.Format("Started:&nbsp;{0}<br/>", dateStarted1);
            }

            var dateFinished = "not finished<br/>";
            if (item.DateFinished != null && item.DateFinished != DateTime.MinValue)
            {
                var dateFinished1 = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateFinished.Value);
                dateFinished = string.Format("Finished:&nbsp;{0}<br/>", dateFinished1);
            }

            StringBuilder itemResultList = new StringBuilder();

            // Appends one row per step result, with its sequence, step text, expected result,
            // actual result and status.
            foreach (var itemResult1 in item.TestRunResults)
            {
                itemResultList.Append(string.Format(
                    @"
                    <tr>
                        <td width='2%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>&nbsp;{0}</td>
                        <td width='10%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;{1}</td>
                        <td width='10%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;{2}</td>
                        <td width='10%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;{3}</td>
                        <td width='5%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;<font color='{4}'>{5}</font></td>
                    </tr>
                ",
                    itemResult1.Seq,
                    itemResult1.Step,
                    itemResult1.ExpectedResult,
                    itemResult1.ActualResult,
                    itemResultColor,
                    itemResult1.StatusCode));
            }

            // The template has 11 placeholders, {0} to {10}. TestName fills both the heading at
            // {1} and the title line at {4}.
            const string HistoryTraining =
                @"
                <h3><font color='maroon' face='Arial'>{0}. {1}</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Area</b></font></td>
                        <td width='90%' bgcolor='#000000'><font color='#FFFFFF'><b>Value</b></font></td>
                        <td width='90%' bgcolor='#000000'><font color='#FFFFFF'><b>Value</b></font></td>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Folder Name</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{2}</td>
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Title/Description</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <b>Test {3} {4}<br/>
                            Description:&nbsp;</b>{5}
                        </td>
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Run Status</b></font> <p>&nbsp;</td>
                        {6}
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Run Information</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <b>{7}{8}Run Time:&nbsp;{9}</b><br/>
                        </td>
                    </tr>
                </table>
                <table border='1' width='100%'>
                    <tr>
                        <td width='2%' bgcolor='#000000'><font color='#FFFFFF'><b>Step#</b></font></td>
                        <td width='10%' bgcolor='#000000'><font color='#FFFFFF'><b>Steps</b></font></td>
                        <td width='10%' bgcolor='#000000'><font color='#FFFFFF'><b>Expected Results</b></font></td>
                        <td width='10%' bgcolor='#000000'><font color='#FFFFFF'><b>Actual Results</b></font></td>
                        <td width='5%' bgcolor='#000000'><font color='#FFFFFF'><b>Status</b></font></td>
                    </tr>
                    {10}
                </table>
            ";

            // nbrSection comes from the caller's counter, so sections keep the item order.
            return string.Format(
                HistoryTraining,
                nbrSection,
                item.TestName,
                item.FolderName,
                item.TestId,
                item.TestName,
                item.TestDescription,
                itemResult,
                dateStarted,
                dateFinished,
                item.RunTimeFormated,
                itemResultList);
        }

        /// <summary>
        /// Builds a table of the runs made with one test configuration, showing start date,
        /// creator, release, host, test set and status. A null or empty list yields an empty
        /// string.
        /// </summary>
        private string GetTableOfTestRunsByTestConfigDetail(List<TestRun> testRunList)
        {
            if (testRunList == null)
            {
                return string.Empty;
            }

            if (testRunList.Count == 0)
            {
                return string.Empty;
            }

            string entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestRun);
            StringBuilder testRunSb = new StringBuilder();

            foreach (var item in testRunList)
            {
                // Failed is red and Passed green. Every other status is maroon, matching the other
                // cells.
                string statusColor = string.Empty;

                if (item.StatusCode == "Failed")
                {
                    statusColor = "red";
                }
                else if (item.StatusCode == "Passed")
                {
                    statusColor = "green";
                }
                else
                {
                    statusColor = "maroon";
                }

                // DateStarted is formatted without a MinValue check.
                var dateStarted = this._dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateStarted);

                testRunSb.Append(string.Format(
                    @"
                    <tr>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{0}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{1}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{2}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{3}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{4}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='{5}'>{6}</font></td>
                     </tr>
                ",
                    dateStarted,
                    item.CreateUserName,
                    item.ReleaseName,
                    item.TestHost,
                    item.TestSetName,
                    statusColor,
                    item.StatusCode));
            }

            // The template has 2 placeholders: the caption and the rows.
            const string EntityInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Date Run</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Run By</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Release</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Host</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Test Set</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Status</b></font></td>
                    </tr>
                    {1}
                </table>
            ";

            return string.Format(EntityInformationSection, entityCaption, testRunSb);
        }

        /// <summary>
        /// Builds a table of the runs of one test set. Each row shows the release, counts, status,
        /// the start and finish times with the runner, and the total run time.
        /// </summary>
        private string GetTableOfTestRunsLinkedWithTestSetDetail(List<TestRun> testRunList)
        {
            if (testRunList == null)
            {
                return string.Empty;
            }

            if (testRunList.Count == 0)
            {
                return string.Empty;
            }
            var entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestRun);
            StringBuilder testRunSb = new StringBuilder();

            foreach (var item in testRunList)
            {
                // Passed is green and Failed red. Every other status stays black.
                string statusColor = "#000000";

                if (item.StatusCode == "Passed")
                {
                    statusColor = "green";
                }
                else if (item.StatusCode == "Failed")
                {
                    statusColor = "red";
                }

                string dateFinished = string.Empty;
                
                // A set finish date is prefixed with " - ", so the cell reads as the start time,
                // the dash, the finish time, "by" and the creator. An unset finish leaves just the
                // start time and "by".
                if (item.DateFinished != DateTime.MinValue)
                {
                    dateFinished = string.Format(" - {0}", _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateFinished));
                }

                string totalTimeToRun = string.Empty;

                // A run time of zero or less leaves the Total Time To Run cell empty.
                if (item.RunTime > 0)
                {
                    var avgHrs = (item.RunTime / (60 * 60));
                    var strAvgHrs = avgHrs.ToString();
                    var hrs = strAvgHrs.Length >= 2
                                  ? strAvgHrs.Substring((strAvgHrs.Length - 2), 2)
                                  : string.Empty;

                    var avgMin = ((item.RunTime / 60) % 60);
                    var strAvgMin = avgMin.ToString();
                    var min = strAvgMin.Length >= 2
                                  ? strAvgMin.Substring((strAvgMin.Length - 2), 2)
                                  : string.Empty;

                    var avgSec = (item.RunTime % 60);
                    var strAvgSec = avgSec.ToString();
                    var sec = strAvgSec.Length >= 2
                                  ? strAvgSec.Substring((strAvgSec.Length - 2), 2)
                                  : string.Empty;

                    totalTimeToRun = string.Format(@"{0}:{1}:{2}", hrs, min, sec);
                }

                testRunSb.Append(string.Format(
                    @"
                    <tr>
                        <td width='5%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='#000000'>{0}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{1}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{2}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{3}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{4}</font></td>
                        <td width='5%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color={5}>{6}</font></td>
                        <td width='60%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='#000000'>{7}{8} by {9}</font>
                        </td>
                        <td width='20%' valign='top' align='right' bgcolor='#FFFFFF'>
                            <font color='#000000'>{10}</font>
                        </td>
                    </tr>
                ",
                    item.ReleaseName,
                    item.NbrPassed,
                    item.NbrFailed,
                    item.NbrBlocked,
                    item.NbrAwaitingRun,
                    statusColor,
                    item.StatusCode,
                    _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateStarted), 
                    dateFinished,
                    item.CreateUserName,
                    totalTimeToRun));
            }

            // The template has 2 placeholders: the caption and the rows.
            const string RecordInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Release</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b># Passed</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b># Failed</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b># Blocked</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b># AwaitingRun</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Status</b></font></td>
                        <td width='60%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Start - End (by)</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Total Time To Run</b></font></td>
                    </tr>
                    {1}
                </table>
            ";

            return string.Format(RecordInformationSection, entityCaption, testRunSb);
        }

        /// <summary>
        /// Builds a table of the tests in a test set, in the order received. GetTestSetItems
        /// already sorts them by Seq. The flags show "Yes" when true and a non-breaking space when
        /// false.
        /// </summary>
        private string GetTableOfTestsLinkedWithTestSetDetail(List<TestSetItem> testList)
        {
            if (testList == null)
            {
                return string.Empty;
            }

            if (testList.Count == 0)
            {
                return string.Empty;
            }

            string entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestSetItem);

            StringBuilder testSb = new StringBuilder();

            foreach (var item in testList)
            {
                string testActive = item.IsActive ? "Yes" : "&nbsp;";
                string testIsStoppedOnFail = item.IsStoppedOnFail ? "Yes" : "&nbsp;";

                testSb.Append(
                    string.Format(
                        @"
                    <tr>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{0}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{1}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{2}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{3}</font></td>
                        <td width='60%' valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{4}</font></td>
                        <td width='20%' valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{5}</font></td>
                    </tr>
                ",
                        item.Seq,
                        item.TestId,
                        testActive,
                        testIsStoppedOnFail,
                        item.Title,
                        item.StatusCode));
            }

            // The template has 2 placeholders: the caption and the rows.
            const string RecordInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Seq</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Test Id</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Is Active?</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Is Stopped On Fail?</b></font></td>
                        <td width='60%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Title</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Status</b></font></td>
                     </tr>
                    {1}
                </table>
            ";

            return string.Format(RecordInformationSection, entityCaption, testSb);
        }
        #endregion

        #region Test Step

        /// <summary>
        /// Builds the test steps table. The Critical? column shows "Yes" for steps that stop on
        /// failure and stays empty otherwise. Step text and expected results go through the
        /// ampersand conversion.
        /// </summary>
        private string GetTableTestStepDetail(TestStep[] testSteps)
        {
            if (testSteps == null)
            {
                return string.Empty;
            }

            if (testSteps.Length == 0)
            {
                return string.Empty;
            }

            string entityCaption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestStep);
            StringBuilder listStep = new StringBuilder();

            foreach (var item in testSteps)
            {
                var stepStopOnFail = item.IsStoppedOnFail ? "Yes" : string.Empty;

                // GetStep runs before the ampersand conversion. The markup it adds for called
                // tests has no ampersand, so the conversion leaves that markup unchanged.
                listStep.Append(string.Format(
                    @"
                    <tr>
                        <td width='10%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>
                            <font color='maroon'>{0}</font>
                        </td>
                        <td width = '10%' nowrap valign = 'top' align = 'center' bgcolor = '#FFFFFF'>
                            <font color='maroon'>{1}</font>
                        </td>
                        <td width = '40%' valign = 'top' align = 'left' bgcolor = '#FFFFFF'>{2}</td>
                        <td width = '40%' valign = 'top' align = 'left' bgcolor = '#FFFFFF'>{3}</td>
                    </tr>
                ",
                    item.Seq,
                    stepStopOnFail,
                    ChangeAmpersandToItsName(this.GetStep(item)),
                    ChangeAmpersandToItsName(item.ExpectedResult)));
            }

            // The template has 2 placeholders: the caption and the rows.
            const string RecordInformationSection =
                @"
                <h3><font color='maroon' face='Arial'>{0} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Step #</b></font></td>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Critical?</b></font></td>
                        <td width='40%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Steps</b></font></td>
                        <td width='40%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Expected Results</b></font></td>
                    </tr>
                    {1}
                </table>
            ";

            return string.Format(RecordInformationSection, entityCaption, listStep);
        }
        #endregion

        #region generic

        /// <summary>
        /// A step that calls another test, meaning CallToTestId is above zero, shows a bold "Call
        /// Test" label and the called test's title. Every other step shows its own Steps text.
        /// </summary>
        private string GetStep(TestStep testStep)
        {
            string description;
            if (testStep.CallToTestId > 0)
            {
                description = "<b>Call Test</b> " + testStep.CallToTestTitle;
            }
            else
            {
                description = testStep.Steps;
            }

            return description;
        }

        /// <summary>
        /// Renders the Folder Name row for entities that implement IHasFolder and have a non-blank
        /// folder name. Everything else gets an empty string, so the row is simply missing.
        /// </summary>
        private string GetFolderNameSection(IEntity entity)
        {
            IHasFolder entityWithFolder = entity as IHasFolder;
            if (entityWithFolder == null)
            {
                return string.Empty;
            }

            string folderName = entityWithFolder.FolderName;

            if (string.IsNullOrWhiteSpace(folderName))
            {
                return string.Empty;
            }

            return string.Format(
                @"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>Folder Name</b></font>
                        </td>
                        <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <b>{0}</b>
                        </td>
                     </tr>",
                folderName);
        }

        /// <summary>
        /// Same checks as GetFolderNameSection, but returns the bare name. The bulk detail message
        /// uses it.
        /// </summary>
        private string GetFolderName(IEntity entity)
        {
            IHasFolder entityWithFolder = entity as IHasFolder;
            if (entityWithFolder == null)
            {
                return string.Empty;
            }

            string folderName = entityWithFolder.FolderName;

            if (string.IsNullOrWhiteSpace(folderName))
            {
                return string.Empty;
            }

            return folderName;
        }

        /// <summary>
        /// Lists the custom field values of a custom-capable entity. It matches each metadata field
        /// named "Custom" plus a number to the CustomValues entry at that number minus one.
        /// Entities without custom values, or with no custom fields configured, get an empty
        /// string.
        /// </summary>
        private string GetCustomFieldSection(IEntity entity)
        {
            var customEntity = entity as ICustomSpecificDomainEntity;

            if (customEntity == null)
            {
                return string.Empty;
            }

            // Entities that are not project-specific are looked up under project id 0.
            var projectId = 0;

            if (entity is IProjectSpecificDomainEntity projectSpecificDomainEntity)
            {
                projectId = projectSpecificDomainEntity.ProjectId;
            }

            var entityCode = entity.GetEntityCode();

            // A List entity needs ListTypeCode to choose its metadata, the same as in GetBody.
            if (entityCode == EntityCode.List && string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
            {
                throw new ArgumentException("ListTypeCode is missing in the request context.");
            }

            // Only metadata fields whose names begin with "Custom" are kept, and the list is
            // materialised once for the check below and the loop.
            var fields = (entityCode == EntityCode.List
                              ? _metadataManager.GetProjectFieldsForList(projectId, _requestContext.ListTypeCode)
                              : _metadataManager.GetProjectFields(entityCode, projectId)).Where(
                                                                                               x =>
                                                                                               x.Name.StartsWith(
                                                                                                   "Custom")).ToList();

            if (!fields.Any())
            {
                return string.Empty;
            }

            StringBuilder stb = new StringBuilder();

            foreach (var field in fields)
            {
                var fieldNumber = 0;

                // Substring(6) drops the six letters of "Custom", so "Custom3" parses to 3. A
                // suffix that is not a number skips that field.
                if (int.TryParse(field.Name.Substring(6), out fieldNumber))
                {
                    // Numbering starts at 1, so "Custom3" reads the third element, at index 2. The
                    // value then goes through the ampersand conversion.
                    var value =
                        this.ChangeAmpersandToItsName(customEntity.CustomValues.ElementAt(fieldNumber - 1));

                    stb.Append(string.Format(
                        @"
                            <b>{0}:&nbsp;</b>{1}<br>
                    ",
                        field.Caption,
                        value));
                }
            }

            // All the custom values sit in one cell, next to the Custom Fields label.
            return string.Format(
                @"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>Custom Fields</b></font>
                        </td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            {0}
                        </td>
                      </tr>",
                stb);
        }

        /// <summary>
        /// Caches the custom field row under a record key such as "Defect-42-CustField". Every
        /// recipient of that record gets the same row.
        /// </summary>
        private string GetCustomFieldSection(IEntity entity, string cacheKey)
        {
            string files;
            if (sectionsCache.ContainsKey(cacheKey))
            {
                files = sectionsCache[cacheKey];
            }
            else
            {
                files = this.GetCustomFieldSection(entity);
                sectionsCache.Add(cacheKey, files);
            }

            return files;
        }

        /// <summary>
        /// Renders up to maxRecCount attachments of one record, by default 100. Each attachment
        /// shows the uploader, the date, the title and the file name. A list record is filtered as
        /// "List-" plus the list type, and a missing list type throws.
        /// </summary>
        private string GetFileSection(EntityCode entityCode, int entityId, int maxRecCount = 100)
        {
            string filterEntityCode = entityCode.ToString();
            
            if (entityCode == EntityCode.List)
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }

                filterEntityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";
            }

            var fkId = entityId;

            List<FileAttachment> attachments;
            // The cache holds the raw attachment list, so dates are formatted again for each
            // recipient.
            var cacheKey = $"{filterEntityCode}-{fkId}";

            if (filesCache.ContainsKey(cacheKey))
            {
                attachments = filesCache[cacheKey];
            }
            else
            {
                // The query asks for the first maxRecCount rows, starting at offset 0, sorted on
                // DateCreated.
                var sortingParams = _sortingParamsFactory.CreateSortingParams<FileAttachment>(x => x.DateCreated, false);
                var pp = this._pagingParamsFactory.CreatePagingParam(0, maxRecCount);
                attachments = this._attachmentManager
                                  .GetCollection(
                                      fa =>
                                      fa.EntityCode == filterEntityCode && fa.FKId == fkId, pp, sortingParams)
                                  .ToList();

                filesCache.Add(cacheKey, attachments);
            }

            if (attachments == null)
            {
                return string.Empty;
            }

            if (!attachments.Any())
            {
                return string.Empty;
            }

            var limitSection = string.Empty;

            // A full page is labelled as the most recent batch. Exactly 100 attachments gives
            // "(Last 100)", while 99 gives no label.
            if (attachments.Count() == maxRecCount)
            {
                limitSection = $"(Last {maxRecCount})";
            }

            var stb = new StringBuilder();

            foreach (var attachment in attachments)
            {
                // The title and file name are inserted without encoding.
                stb.Append(string.Format(
                    @"<b>{0} - {1}</b><br>{2} - {3}<br>",
                    attachment.UserName,
                    this._dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(attachment.DateCreated),
                    attachment.Title,
                    attachment.FileName));
            }

            return string.Format(
                @"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>File Attachments {0}</b></font>
                        </td>            
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>               
                            {1}  
                        </td>       
                      </tr>",
                limitSection,
                stb);
        }

        /// <summary>
        /// Builds the red deletion banner. It uses the current local time, formatted with the
        /// recipient settings in the context, and the context's UserName, which is the acting user,
        /// not the recipient.
        /// </summary>
        private string GetNoteForDeletedRecord()
        {
            DateTime updatedDate = DateTime.Now;
            var updatedUser = this._requestContext.UserName;

            var noteToUser =
                string.Format(
                    @"<h3><b>
               <font color='red'>This record was deleted on {0} by {1}</b></h3><br></font>",
                    this._dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(updatedDate),
                    updatedUser);

            return noteToUser;
        }

        /// <summary>
        /// Renders up to maxRecCount notes of one record, by default 20. The filter key, caching
        /// and paging rules are the same as for attachments. Each note description goes through the
        /// ampersand conversion.
        /// </summary>
        private string GetNotesSection(EntityCode entityCode, int entityId, int maxRecCount = 20)
        {
            string filterEntityCode = entityCode.ToString();

            if (entityCode == EntityCode.List)
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }

                filterEntityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";
            }

            var fkId = entityId;

            List<Note> notes;
            var cacheKey = $"{filterEntityCode}-{fkId}";

            if (notesCache.ContainsKey(cacheKey))
            {
                notes = notesCache[cacheKey];
            }
            else
            {
                var sortingParams = this._sortingParamsFactory.CreateSortingParams<Note>(x => x.DateCreated, false);
                var pp = this._pagingParamsFactory.CreatePagingParam(0, maxRecCount);
                notes = this._notesManager
                            .GetCollection(fa => fa.EntityCode == filterEntityCode && fa.FKId == fkId, pp, sortingParams)
                            .ToList();

                notesCache.Add(cacheKey, notes);
            }

            if (notes == null)
            {
                return string.Empty;
            }

            if (!notes.Any())
            {
                return string.Empty;
            }

            var limitSection = string.Empty;

            // Exactly 20 notes gives the label "(Last 20)". Fewer notes give no label.
            if (notes.Count() == maxRecCount)
            {
                limitSection = $"(Last {maxRecCount})";
            }

            var stb = new StringBuilder();

            foreach (var note in notes)
            {
                stb.Append(string.Format(
                    @"<b>{0} - {1}</b><br>{2}<br>",
                    note.UserName,
                    _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(note.DateCreated),
                    this.ChangeAmpersandToItsName(note.Description)));
            }

            return string.Format(
                @"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>Notes {0}</b></font>
                        </td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            {1}
                        </td>
                     </tr>",
                limitSection,
                stb);
        }

        /// <summary>
        /// Renders up to maxRecCount audit rows of one record, by default 20, in a table. Rows that
        /// belong to the same change as the first row are red and all others are black. A list
        /// record is filtered by list type, and a missing list type throws.
        /// </summary>
        private string GetHistorySection(EntityCode entityCode, int entityId, int maxRecCount = 20)
        {
            string filterEntityCode = entityCode.ToString();

            if (entityCode == EntityCode.List)
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }

                filterEntityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";
            }

            var fkId = entityId;

            List<Audit> audits;
            var cacheKey = $"{filterEntityCode}-{fkId}";

            if (auditsCache.ContainsKey(cacheKey))
            {
                audits = auditsCache[cacheKey];
            }
            else
            {
                var sortingParams = this._sortingParamsFactory.CreateSortingParams<Audit>(x => x.DateCreated, false);
                var pp = this._pagingParamsFactory.CreatePagingParam(0, maxRecCount);
                audits = this._auditManager
                             .GetCollection(
                                 fa => fa.EntityCode == filterEntityCode && fa.FKId == fkId, pp, sortingParams)
                             .ToList();

                auditsCache.Add(cacheKey, audits);
            }

            if (audits == null || !audits.Any())
            {
                return string.Empty;
            }

            var stb = new StringBuilder();

            // Holds the date and user code of the first row. After the first row it never changes.
            var currentLoopDate = string.Empty;

            foreach (var audit in audits)
            {
                var dateCreatedFormatted = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(audit.DateCreated);
                var uniqueSectionCode = string.Format("{0}_{1}", dateCreatedFormatted, audit.UpdateUserId);
                string fontColor;

                // Rows are grouped by the formatted creation date plus UpdateUserId. The first row
                // sets the group, and any row whose code equals it is red. For example, three
                // changes saved together by user 9 share one code and are all red, while the next
                // edit is black.
                if (string.IsNullOrEmpty(currentLoopDate))
                {
                    fontColor = "#ff0000";
                    currentLoopDate = uniqueSectionCode;
                }
                else if (currentLoopDate == uniqueSectionCode)
                {
                    fontColor = "#ff0000";
                }
                else
                {
                    fontColor = "#000000";
                }

                // The row template has 10 placeholders. fontColor fills every even placeholder,
                // and old and new values go through the ampersand conversion.
                stb.Append(string.Format(
                    @"
                    <tr>
                        <td bgColor='#ffffff' vAlign='top' nowrap width='9%'>
                            <font color='{0}'><span class='size-1'>{1}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{2}'><span class='size-1'>{3}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{4}'><span class='size-1'>{5}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{6}'><span class='size-1'>{7}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{8}'><span class='size-1'>{9}</span></font>
                        </td>
                    </tr>
                ",
                    fontColor,
                    dateCreatedFormatted,
                    fontColor,
                    audit.Title,
                    fontColor,
                    this.ChangeAmpersandToItsName(audit.OldValue),
                    fontColor,
                    this.ChangeAmpersandToItsName(audit.NewValue),
                    fontColor,
                    audit.UserName));
            }

            // {0} prints maxRecCount, so the text says "last 20" even when fewer rows exist.
            const string HistorySectionHeader =
                @"<h3><font color ='maroon' face='Arial'>History of Changes</font></h3>
                    Here are the last {0} changes for this record, to see all changes you can use the <b>Take Me There</b>
                    link above, then navigate to the <b>History</b> tab. <br>
                    <table border='1'>
                        <tr>
                            <td bgColor='#000000' width='9%' nowrap>
                                <b><font color='#ffffff'><span class='size-1'>Date</span></font></b>
                            </td>
                            <td bgColor='#000000' width='23%'>
                                <b><font color='#ffffff'><span class='size-1'>Description</span></font></b>
                            </td>
                            <td bgColor='#000000' width='23%'>
                                <b><font color='#ffffff'><span class='size-1'>Old Value</span></font></b>
                            </td>
                            <td bgColor='#000000' width='23%'>
                                <b><font color='#ffffff'><span class='size-1'>NewValue</span></font></b>
                            </td>
                            <td bgColor='#000000' width='23%'>
                                <b><font color='#ffffff'><span class='size-1'>User</span></font></b>
                            </td>
                        </tr>
                        {1}  
                    </table>";

            return string.Format(HistorySectionHeader, maxRecCount, stb);
        }

        /// <summary>
        /// Static because it returns a fixed banner without reading any state.
        /// </summary>
        private static string GetPageHeader()
        {
            const string PageHeader =
                @"
                <table bgcolor=black border=0 width='100%'>
                    <tr>
                        <td bgcolor='#4D4D4D'>
                            <h1><font color='#FFFFFF'><b>QAComplete</b></font></h1>
                        </td>
                    </tr>
                </table>
                <br>
            ";

            return PageHeader;
        }

        /// <summary>
        /// Wraps the entity link from the link generator in a small Quick Update box. The
        /// constraints ensure the generator gets a class with an int id.
        /// </summary>
        private string GetQuickUpdateLink<TEntity>(TEntity entity) where TEntity : class, IEntity, IIdentifiableEntity<int>
        {
            var url = this._linkGenerator.GetEntityLink<TEntity>(entity);

            const string QuickUpdateLinkSection =
                @"
                <table cellspacing='0' cellpadding='0' border='0' bgcolor='FFFFCC' style='border: 1px solid #D8D8D8;'>
                    <tr bgcolor='008000'>
                        <td>&nbsp;&nbsp;</td>
                        <td><font color='white' size='+1'><b>Quick Update</b></font></td>
                    </tr>
                    <tr>
                        <td></td>
                        <td>
                            <a href='{0}'><h4>Take Me There >>></a></h4>
                        </td>
                    </tr>
                </table>
            ";

            return string.Format(QuickUpdateLinkSection, url);
        }

        /// <summary>
        /// Caches the quick update box under a key such as "Defect-42-quickLink", so the link
        /// generator runs once per record per instance.
        /// </summary>
        private string GetQuickUpdateLink<TEntity>(TEntity entity, string cacheKey)
            where TEntity : class, IEntity, IIdentifiableEntity<int>
        {
            string quickUpdateLink;
            if (sectionsCache.ContainsKey(cacheKey))
            {
                quickUpdateLink = sectionsCache[cacheKey];
            }
            else
            {
                quickUpdateLink = this.GetQuickUpdateLink(entity);
                sectionsCache.Add(cacheKey, quickUpdateLink);
            }

            return quickUpdateLink;
        }

        /// <summary>
        /// The login URL is the same for every record, but it is cached per record or bulk key,
        /// under a name such as "Defect-42-qacLink".
        /// </summary>
        private string GetQaCompleteLink(string cacheKey)
        {
            string qacUrl;
            if (sectionsCache.ContainsKey(cacheKey))
            {
                qacUrl = sectionsCache[cacheKey];
            }
            else
            {
                qacUrl = this._linkGenerator.GetLoginUrl();
                sectionsCache.Add(cacheKey, qacUrl);
            }

            return qacUrl;
        }

        /// <summary>
        /// Runs are filtered on both test set id and project id, and cached once per key.
        /// </summary>
        private List<TestRun> GetTestRunsForTestSet(int testSetId, int projId, string cacheKey)
        {
            List<TestRun> testRuns;
            if (testRunsForTestSetCache.ContainsKey(cacheKey))
            {
                testRuns = testRunsForTestSetCache[cacheKey];
            }
            else
            {
                testRuns =
                    this._testRunsRepository.GetCollection(x => x.TestSetId == testSetId && x.ProjectId == projId)
                        .ToList();
                testRunsForTestSetCache.Add(cacheKey, testRuns);
            }

            return testRuns;
        }

        /// <summary>
        /// Items are ordered by Seq before caching, so every reader sees them in sequence.
        /// </summary>
        private List<TestSetItem> GetTestSetItems(int testSetId, string cacheKey)
        {
            List<TestSetItem> testSetItems;
            if (testSetItemsCache.ContainsKey(cacheKey))
            {
                testSetItems = testSetItemsCache[cacheKey];
            }
            else
            {
                testSetItems =
                    this._testSetItemRepository.GetCollection(x => x.TestSetId == testSetId).OrderBy(x => x.Seq)
                        .ToList();
                testSetItemsCache.Add(cacheKey, testSetItems);
            }

            return testSetItems;
        }

        /// <summary>
        /// Runs are filtered on both configuration id and project id, and cached once per key.
        /// </summary>
        private List<TestRun> GetTestRunsForTestConfig(int testConfigId, int projId, string cacheKey)
        {
            List<TestRun> testRuns;
            if (testRunsForTestConfigCache.ContainsKey(cacheKey))
            {
                testRuns = testRunsForTestConfigCache[cacheKey];
            }
            else
            {
                testRuns =
                    this._testRunsRepository.GetCollection(
                        x => x.TestConfigId == testConfigId && x.ProjectId == projId).ToList();
                testRunsForTestConfigCache.Add(cacheKey, testRuns);
            }

            return testRuns;
        }

        /// <summary>
        /// Reads the time zone code of the user currently in the context, which is the recipient
        /// during GetBody. A user id with no person record returns an empty string and is not
        /// cached, so it is looked up again next time.
        /// </summary>
        private string GetUserTimeZoneCode()
        {
            var userId = _requestContext.UserId;

            if (userTimeZoneCodeCache.ContainsKey(userId))
            {
                return userTimeZoneCodeCache[userId];
            }

            var person = _personManager.Get(userId);

            if (person != null)
            {
                this.userTimeZoneCodeCache.Add(userId, person.TimeZoneCode);

                return person.TimeZoneCode;
            }

            return string.Empty;
        }

        /// <summary>
        /// Caches the helper's offset under the context user id. Both callers invoke it while
        /// UserId holds the recipient.
        /// </summary>
        private double GetUserTimeZoneCodeOffset()
        {
            var userId = _requestContext.UserId;

            if (userTimeZoneCodeOffsetCache.ContainsKey(userId))
            {
                return userTimeZoneCodeOffsetCache[userId];
            }
            double offset = this._dateTimeFormattedHelper.GetTzCodeOffset();

            userTimeZoneCodeOffsetCache.Add(userId, offset);

            return offset;
        }

        /// <summary>
        /// Caches the helper's date format under the context user id. Both callers invoke it while
        /// UserId holds the recipient.
        /// </summary>
        private string GetUserDateFormat()
        {
            var userId = this._requestContext.UserId;

            if (this.userDateFormatCache.ContainsKey(userId))
            {
                return this.userDateFormatCache[userId];
            }

            string dateFormat = this._dateTimeFormattedHelper.GetDateFormat();

            this.userDateFormatCache.Add(userId, dateFormat);

            return dateFormat;
        }

        /// <summary>
        /// Escapes ampersands only when GetBody found the rich text editor off for the current
        /// type. For example, "R&amp;D" becomes "R&amp;amp;D". Null, empty or whitespace values are
        /// returned unchanged.
        /// </summary>
        private string ChangeAmpersandToItsName(string fieldValue)
        {
            if (!this.needChangeAmpersand)
            {
                return fieldValue;
            }

            if (string.IsNullOrWhiteSpace(fieldValue))
            {
                return fieldValue;
            }

            return fieldValue.Replace("&", "&amp;");
        }

        /// <summary>
        /// Builds one row per bulk-edited entity with its id, title and updating user. The entity
        /// code passed in decides which cast is tried for every entity.
        /// </summary>
        private string GetFastEditTableContent(IEnumerable<IEntity> entities, EntityCode entityCode)
        {
            var trn = string.Empty;

            int entityId = 0;
            string entityTitle = string.Empty;
            string userName = string.Empty;
            List<ViewTitleForList> listsTitles = null;

            // List titles are not on the List object. They are fetched in one query for all
            // distinct ids before the loop, rather than once per row.
            if (entityCode == EntityCode.List)
            {
                var listsIds = entities.Cast<List>().Select(x => x.Id).Distinct().ToArray();
                listsTitles = _listManagerEntityManager.GetTitleForListCollection(x => listsIds.Contains(x.Id));
            }

            // entityId, entityTitle and userName are declared outside the loop and are only
            // assigned when the cast succeeds.
            foreach (var entity in entities)
            {
                switch (entityCode)
                {
                    case EntityCode.Defect:
                        var defect = entity as Defect;
                        if (defect != null)
                        {
                            entityId = defect.Id;
                            entityTitle = defect.Title;
                            userName = defect.UserName;
                        }

                        break;
                    case EntityCode.Requirement:
                        var requirement = entity as Requirement;
                        if (requirement != null)
                        {
                            entityId = requirement.Id;
                            entityTitle = requirement.Title;
                            userName = requirement.UserName;
                        }

                        break;
                    case EntityCode.Release:
                        var releaese = entity as Release;
                        if (releaese != null)
                        {
                            entityId = releaese.Id;
                            entityTitle = releaese.Title;
                            userName = releaese.UserName;
                        }

                        break;
                    case EntityCode.Test:
                        var test = entity as Test;
                        if (test != null)
                        {
                            entityId = test.Id;
                            entityTitle = test.Title;
                            userName = test.UserName;
                        }

                        break;
                    case EntityCode.TestSet:
                        var testSet = entity as TestSet;
                        if (testSet != null)
                        {
                            entityId = testSet.Id;
                            entityTitle = testSet.Title;
                            userName = testSet.UserName;
                        }

                        break;
                    case EntityCode.TestConfiguration:
                        var testConfiguration = entity as TestConfiguration;
                        if (testConfiguration != null)
                        {
                            entityId = testConfiguration.Id;
                            entityTitle = testConfiguration.Title;
                            userName = testConfiguration.UserName;
                        }

                        break;
                    case EntityCode.List:
                        var list = entity as List;
                        if (list != null)
                        {
                            entityId = list.Id;
                            // A list with no matching title row gets a null title, which
                            // string.Format renders as empty.
                            entityTitle = listsTitles?.FirstOrDefault(x => x.Id == list.Id)?.Title;
                            userName = list.UserName;
                        }

                        break;
                }

                // Rows are joined by string concatenation. Each row is a three-cell table row.
                trn +=
                        string.Format(
                            @"
                <tr>
                    <td bgColor = ""#ffffff"" vAlign=""top"" nowrap>
                        <font color=""#000000""><span class=""size-1"">{0}</span></font>
                    </td>
                    <td bgColor = ""#ffffff"" vAlign=""top"" nowrap>
                        <font color=""#000000""><span class=""size-1"">{1}</span></font>
                    </td>
                    <td bgColor = ""#ffffff"" vAlign=""top"" nowrap>
                        <font color=""#000000""><span class=""size-1"">{2}</span></font>
                    </td>
                </ tr>
                ",
                            entityId,
                            entityTitle,
                            userName);
            }

            return trn;
        }

        /// <summary>
        /// Builds the sentence above the bulk table from the past-tense action name, adding the
        /// project or folder the items were moved, copied or deleted in. For example, CopyFolder
        /// into folder "Regression" ends with " to Folder: Regression".
        /// </summary>
        private string GetDetailMessage(string folderName)
        {
            var projectName = this.GetProjectName(this._requestContext.ProjId);

            var bulkActionDescriptionPastTense = BulkActionHelper.ToStringInPastTense(this._requestContext.BulkAction, false);

            var state = this._requestContext.BulkAction;

            var detailMessage = string.Format("The following items were {0}", bulkActionDescriptionPastTense);

            // Moving within a project names the current project with "in".
            if (state == BulkAction.MoveProject || state == BulkAction.MoveFolder)
            {
                detailMessage += string.Format(" in {0}", projectName);
            }
            else if (state == BulkAction.Delete)
            {
                detailMessage += string.Format(" from {0}", projectName);
            }
            else if (state == BulkAction.CopyProject || state == BulkAction.MoveFolderInOtherProject)
            {
                detailMessage += string.Format(" to Project: {0}", projectName);
            }
            else if (state == BulkAction.CopyFolder || state == BulkAction.MoveProjectFolder)
            {
                detailMessage += string.Format(" to Folder: {0}", folderName);
            }
            else if (state == BulkAction.CopyProjectFolder || state == BulkAction.MoveProjectFolderInOtherProject)
            {
                detailMessage += string.Format(" to Project: {0}, Folder: {1}", projectName, folderName);
            }

            return detailMessage;
        }

        #endregion
    }
}
