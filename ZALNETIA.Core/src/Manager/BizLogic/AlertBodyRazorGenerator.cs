/*
 * Builds the HTML body of an alert email about one tracked entity, or about a batch of entities
 * changed by one bulk action, as seen by a given recipient. GetBody points the shared request
 * context at the recipient's date format and time zone, and marks the context as an email
 * generation run. It then either hands the entity to the razor page generator or assembles the
 * page here from summary, section and detail-table helpers. Finally it caches the result and puts
 * the caller's context values back. GetBodyForBulkOperation follows the same switch-and-restore
 * pattern to build a single table of the affected items. All dictionaries on the instance act as
 * caches for its whole lifetime, and needChangeAmpersand, which GetBody sets on every call,
 * controls whether free text has its ampersands escaped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic
{
	/// <summary>
	/// Class <see cref="AlertBodyRazorGenerator">AlertBodyGenerator</see> is like
	/// <see cref="AlertBodyGenerator">AlertBodyGenerator</see> class
	/// </summary>
	public class AlertBodyRazorGenerator : IAlertBodyGenerator
	{
		/// <summary>
		/// Used only by GetProjectName, which turns a project id into the project name shown in
		/// each "Status Info" row.
		/// </summary>
		private readonly IProjectRepository _projectRepository;
		/// <summary>
		/// Supplies the notes listed in the Notes row; the audit and attachment managers below feed
		/// the History table and the File Attachments row in the same way.
		/// </summary>
		private readonly INotesManager _notesManager;
		private readonly IAuditNewManager _auditManager;
		private readonly IAttachmentManager _attachmentManager;
		/// <summary>
		/// Builds the paging argument that caps how many notes, files and audit rows a section
		/// query returns.
		/// </summary>
		private readonly IPagingParamsFactory _pagingParamsFactory;
		private readonly IMetadataManager _metadataManager;
		private readonly IPersonManager _personManager;
		private readonly ITestSetItemRepository _testSetItemRepository;
		/// <summary>
		/// Produces the per-entity link for the Quick Update box and the login URL placed in the
		/// page intro.
		/// </summary>
		private readonly ILinkGenerator _linkGenerator;
		/// <summary>
		/// Shared, mutable request state. GetBody and GetBodyForBulkOperation temporarily overwrite
		/// its user id, date format, time zone and email-generation flags, then restore them. Every
		/// other helper reads whatever values are in effect at that moment.
		/// </summary>
		private readonly ILorbevelRequestContext _requestContext;
		/// <summary>
		/// Builds the DateCreated sort argument for the note, file and audit queries.
		/// </summary>
		private readonly ISortingParamsFactory _sortingParamsFactory;
		/// <summary>
		/// Queried by test set id or by test configuration id, always together with a project id,
		/// to list the runs shown under a test set or a configuration.
		/// </summary>
		private readonly ITestRunsRepository _testRunsRepository;
		/// <summary>
		/// The five view repositories from here down are read only by GetReleaseTraceability, which
		/// filters each view by the release id.
		/// </summary>
		private readonly IViewFunctionalSpecStatsByReleaseRepository _viewFunctionalSpecStatsByReleaseRepository;
		private readonly IViewTestStatsByReleaseRepository _viewTestStatsByReleaseRepository;
		private readonly IViewTestRunStatsByReleaseRepository _viewTestRunStatsByReleaseRepository;
		private readonly IViewTestSetStatsByReleaseRepository _viewTestSetStatsByReleaseRepository;
		private readonly IViewBugStatsByReleaseRepository _viewBugStatsByReleaseRepository;
		private readonly IViewWorkHoursStatsByReleaseRepository _viewWorkHoursStatsByReleaseRepository;
		/// <summary>
		/// Formats every date on the page and supplies the per-user date format and time zone
		/// offset. Its output therefore depends on the context values set up by GetBody.
		/// </summary>
		private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
		/// <summary>
		/// Tells GetBody whether the rich text editor is on for the entity type, or for the list
		/// type in the case of lists, which decides needChangeAmpersand.
		/// </summary>
		private readonly IPreferenceManager _preferenceManager;
		/// <summary>
		/// Gives the caption for a list type and, in bulk mode, the titles of the lists being
		/// processed.
		/// </summary>
		private readonly IListManagerEntityManager _listManagerEntityManager;
		/// <summary>
		/// Renders the "AlertPage" razor template for the entity types that GetBody routes to it.
		/// </summary>
		private readonly IRazorPageGenerator _razorPageGenerator;

		/// <summary>
		/// Finished bodies keyed by "{EntityCode}-{id}-{zone}" for single entities and by
		/// "{EntityCode}-{BulkAction}-{zone}" for bulk runs. A key that is already present is
		/// returned as stored and never rebuilt while this instance lives.
		/// </summary>
		private Dictionary<string, string> requestData = new Dictionary<string, string>();
		/// <summary>
		/// True when free text must have "&amp;" turned into "&amp;amp;" by
		/// ChangeAmpersandToItsName. GetBody sets it on every call, so it always reflects the
		/// entity type of the most recent GetBody call.
		/// </summary>
		private bool needChangeAmpersand;
		/// <summary>
		/// HTML fragments that do not depend on the recipient. They are stored under cacheKeyBase
		/// plus a suffix, for example "Release-7-RelTrace", "Release-7-CustField",
		/// "Release-7-quickLink" or "Release-7-qacLink" for release 7.
		/// </summary>
		private Dictionary<string, string> sectionsCache = new Dictionary<string, string>();
		/// <summary>
		/// The notes, files and audits caches are keyed by "{filterEntityCode}-{id}", such as
		/// "Defect-42" or, for lists, "List-{ListTypeCode}-42". They hold the query results, so
		/// each recipient's section is still formatted with that recipient's dates.
		/// </summary>
		private Dictionary<string, List<Note>> notesCache = new Dictionary<string, List<Note>>();
		private Dictionary<string, List<FileAttachment>> filesCache = new Dictionary<string, List<FileAttachment>>();
		private Dictionary<string, List<Audit>> auditsCache = new Dictionary<string, List<Audit>>();
		/// <summary>
		/// The test-run and test-set-item caches are keyed by the bare cacheKeyBase, for example
		/// "TestSet-5". They are separate dictionaries, so the same key string in each one does not
		/// collide.
		/// </summary>
		private Dictionary<string, List<TestRun>> testRunsForTestSetCache = new Dictionary<string, List<TestRun>>();
		private Dictionary<string, List<TestSetItem>> testSetItemsCache = new Dictionary<string, List<TestSetItem>>();
		private Dictionary<string, List<TestRun>> testRunsForTestConfigCache = new Dictionary<string, List<TestRun>>();
		/// <summary>
		/// The three per-user caches are keyed by user id. They let repeated recipients skip the
		/// person lookup and the helper calls.
		/// </summary>
		private Dictionary<int, string> userTimeZoneCodeCache = new Dictionary<int, string>();
		/// <summary>
		/// Project names by id. A missing project is stored as an empty string so that it is looked
		/// up only once.
		/// </summary>
		private Dictionary<int, string> projectsCache = new Dictionary<int, string>();
		private Dictionary<int, double> userTimeZoneCodeOffsetCache = new Dictionary<int, double>();
		private Dictionary<int, string> userDateFormatCache = new Dictionary<int, string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="AlertBodyRazorGenerator">AlertBodyRazorGenerator</see> class
		/// </summary>
		public AlertBodyRazorGenerator(IProjectRepository projectRepository, INotesManager notesManager, IAuditNewManager auditManager,
									   IAttachmentManager attachmentManager, IPagingParamsFactory pagingParamsFactory,
									   IMetadataManager metadataManager, IPersonManager personManager,
									   ILinkGenerator linkGenerator, ILorbevelRequestContext requestContext, ISortingParamsFactory sortingParamsFactory,
									   ITestRunsRepository testRunsRepository, ITestSetItemRepository testSetItemRepository,
									   IViewFunctionalSpecStatsByReleaseRepository viewFunctionalSpecStatsByReleaseRepository,
									   IViewTestStatsByReleaseRepository viewTestStatsByReleaseRepository,
									   IViewTestRunStatsByReleaseRepository viewTestRunStatsByReleaseRepository,
									   IViewTestSetStatsByReleaseRepository viewTestSetStatsByReleaseRepository,
									   IViewBugStatsByReleaseRepository viewBugStatsByReleaseRepository,
									   IViewWorkHoursStatsByReleaseRepository viewWorkHoursStatsByReleaseRepository,
									   IDateTimeFormattedHelper dateTimeFormattedHelper,
									   IPreferenceManager preferenceManager, IListManagerEntityManager listManagerEntityManager,
									   IRazorPageGenerator razorPageGenerator)
		{
			// Stores the injected services without checking them. A null dependency only shows up
			// as an exception the first time a path uses it.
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
			_razorPageGenerator = razorPageGenerator;
		}

		/// <summary>
		/// Check <see cref="IAlertBodyGenerator.GetBody">IAlertBodyGenerator.GetBody</see> method for information
		/// </summary>
		public string GetBody(IEntity entity, int recipientUserId, bool isDeleted = false, bool skipHistory = false)
		{
			// The entity code selects both the preference lookup and the branch used to build the
			// page.
			EntityCode entityCode = entity.GetEntityCode();

			// Lists are scoped by list type. The metadata, notes, files and history filters all
			// build "List-{ListTypeCode}", so a missing type stops generation here, before any
			// context value has been changed.
			if (entityCode == EntityCode.List && string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
			{
				throw new ArgumentException("ListTypeCode is missing in the request context.");
			}

			// Escaping is switched on when the rich text editor is off. For example, with the
			// editor disabled for defects, "R&D" in a description is written as "R&amp;D". Lists
			// look up the preference by list type and department, and every other entity type by
			// entity code and department.
			needChangeAmpersand = entityCode == EntityCode.List
				? !_preferenceManager.GetRichTextEditorEnabledForList(_requestContext.ListTypeCode, _requestContext.DeptId)
				: !_preferenceManager.GetRichTextEditorEnabled(entityCode, _requestContext.DeptId);

			int id;
			// Only entities with an int Id get a body. Any other entity returns an empty string
			// before the context is touched, so nothing has to be restored on that path.
			var identifiableEntity = entity as IIdentifiableEntity<int>;
			if (identifiableEntity != null)
			{
				id = identifiableEntity.Id;
			}
			else
			{
				return string.Empty;
			}

			// Saves the caller's formatting values so both exit paths below can put them back
			// after the recipient's values have been used.
			string dateFormat = _requestContext.UserDateFormat;
			string timeZoneCode = _requestContext.UserTimeZoneCode;
			double timeZoneCodeOffsetOrigValue = _requestContext.UserTimeZoneCodeOffset;
			var origUserId = _requestContext.UserId;

			// The three per-user getters read _requestContext.UserId, so the id is pointed at the
			// recipient only while they run and is then set back. From here on, dates are
			// formatted with the recipient's format and zone while the acting user id stays
			// unchanged.
			_requestContext.UserId = recipientUserId;
			_requestContext.UserDateFormat = GetUserDateFormat();
			_requestContext.UserTimeZoneCode = GetUserTimeZoneCode();
			_requestContext.UserTimeZoneCodeOffset = GetUserTimeZoneCodeOffset();
			_requestContext.UserId = origUserId;
			// These flags are visible to any code that reads the context during generation,
			// including the razor path. They signal an email run, whether the record was deleted,
			// and whether history should be added; skipHistory inverts into
			// EmailGeneratorAddHistory.
			_requestContext.IsEmailGenerationProcess = true;
			_requestContext.EmailGeneratorIsEntityDeleted = isDeleted;
			_requestContext.EmailGeneratorAddHistory = !skipHistory;

			// The zone is part of the key because dates on the page are rendered in that zone. For
			// example, two recipients of defect 42 who share a zone receive the same stored
			// string, while a recipient in another zone gets a fresh build.
			string key = $"{entity.GetEntityCode()}-{id}-{_requestContext.UserTimeZoneCode}";
			// The zone-free base is used for fragments and query results that are the same for
			// every recipient of this entity.
			string cacheKeyBase = $"{entity.GetEntityCode()}-{id}";

			// On a cache hit, the saved values are put back before the stored body is returned, so
			// the caller sees its own date format, zone and offset again.
			if (requestData.ContainsKey(key))
			{
				_requestContext.UserDateFormat = dateFormat;
				_requestContext.UserTimeZoneCode = timeZoneCode;
				_requestContext.UserTimeZoneCodeOffset = timeZoneCodeOffsetOrigValue;
				_requestContext.IsEmailGenerationProcess = false;
				_requestContext.EmailGeneratorAddHistory = false;
				return requestData[key];
			}

			var entityBody = string.Empty;

			// Defects, requirements, tests, test sets, test runs, quick tasks and lists are
			// rendered from the razor template. Any other code falls to the hand-built page
			// assembled below.
			switch (entityCode)
			{
				case EntityCode.Defect:
				case EntityCode.Requirement:
				case EntityCode.Test:
				case EntityCode.TestSet:
				case EntityCode.TestRun:
				case EntityCode.QuickTask:
				case EntityCode.List:
				{
					entityBody = _razorPageGenerator.GenerateRazorPageForEntity("AlertPage", entity);
					break;
				}
				// Every section starts as an empty string, so any part that is not filled in for
				// the entity type leaves no trace in the page template.
				default:
				{
					var quickUpdateLink = string.Empty;
					var entitySummary = string.Empty;
					var notesForDeleted = string.Empty;
					var testSetDetail = string.Empty;
					var releaseTraceability = string.Empty;
					var testRunsLinkedWithtestSetDetail = string.Empty;
					var testsLinkedWithtestSetDetail = string.Empty;
					var testConfigurationDetail = string.Empty;
					var testRunItems = string.Empty;

					// The custom-field row holds no dates, so it is cached under the zone-free
					// "-CustField" key and shared across recipients.
					var customFieldSection = GetCustomFieldSection(entity, $"{cacheKeyBase}-CustField");
					var folderNameSection = GetFolderNameSection(entity);
					var noteSection = string.Empty;
					var fileSection = string.Empty;
					var historySection = string.Empty;

					// A fixed dark banner that is identical for every entity.
					var pageHeader = GetPageHeader();
					// The login URL is fetched once per entity and cached under the "-qacLink"
					// key.
					var qaCompleteLink = GetQaCompleteLink($"{cacheKeyBase}-qacLink");
					// The singular display name is used in the page title, the heading and the
					// "Details" caption.
					var curEntityUserFriendlyName = entityCode.GetUserFriendlyEntityNameSingular();

					// Each case casts with "as". A failed cast leaves every section for that type
					// empty rather than throwing.
					switch (entityCode)
					{
						case EntityCode.Defect:
						{
							var defect = entity as Defect;
							if (defect != null)
							{
								// A defect fills the summary, Notes, File Attachments and History
								// parts. Notes and files go inside the Area/Value table, while
								// history goes below it.
								entitySummary = GetDefectSummary(defect);
								noteSection = GetNotesSection(EntityCode.Defect, defect.Id);
								fileSection = GetFileSection(EntityCode.Defect, defect.Id);
								historySection = GetHistorySection(EntityCode.Defect, defect.Id);
								if (!isDeleted)
								{
									// The Quick Update box is left out for deleted records.
									// Otherwise it is cached per entity under "-quickLink".
									quickUpdateLink = GetQuickUpdateLink<Defect>(defect, $"{cacheKeyBase}-quickLink");
								}
							}
						}
							break;

						case EntityCode.Requirement:
						{
							var requirement = entity as Requirement;
							if (requirement != null)
							{
								// A requirement uses the same pattern as a defect, with its own
								// summary layout.
								entitySummary = GetRequirementSummary(requirement);
								noteSection = GetNotesSection(EntityCode.Requirement, requirement.Id);
								fileSection = GetFileSection(EntityCode.Requirement, requirement.Id);
								historySection = GetHistorySection(EntityCode.Requirement, requirement.Id);
								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<Requirement>(requirement, $"{cacheKeyBase}-quickLink");
								}
							}
						}
							break;

						case EntityCode.Release:
						{
							var release = entity as ViewRelease;
							if (release != null)
							{
								// A release adds the traceability tables, cached under
								// "-RelTrace", on top of the usual summary, notes, files and
								// history.
								entitySummary = GetReleaseSummary(release);
								noteSection = GetNotesSection(EntityCode.Release, release.Id);
								fileSection = GetFileSection(EntityCode.Release, release.Id);
								historySection = GetHistorySection(EntityCode.Release, release.Id);
								releaseTraceability = GetReleaseTraceability(release, $"{cacheKeyBase}-RelTrace");
								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<ViewRelease>(release, $"{cacheKeyBase}-quickLink");
								}
							}
						}
							break;

						case EntityCode.Test:
						{
							var test = entity as Test;
							if (test != null)
							{
								// For a test, the step table is placed in the testSetDetail slot,
								// which the template renders right after the main table.
								entitySummary = GetTestSummary(test);
								noteSection = GetNotesSection(EntityCode.Test, test.Id);
								fileSection = GetFileSection(EntityCode.Test, test.Id);
								historySection = GetHistorySection(EntityCode.Test, test.Id);
								testSetDetail = GetTableTestStepDetail(test.TestStep);
								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<Test>(test, $"{cacheKeyBase}-quickLink");
								}
							}
						}
							break;

						case EntityCode.TestSet:
						{
							var testSet = entity as TestSet;
							if (testSet != null)
							{
								entitySummary = GetTestSetSummary(testSet);
								noteSection = GetNotesSection(EntityCode.TestSet, testSet.Id);
								fileSection = GetFileSection(EntityCode.TestSet, testSet.Id);
								historySection = GetHistorySection(EntityCode.TestSet, testSet.Id);
								// The id and project id are copied into locals before being passed
								// to the run lookup, which caches the run list under the zone-free
								// base key.
								int testSetId = testSet.Id;
								int projIdLocal = testSet.ProjectId;
								var testRunsListForDispl = GetTestRunsForTestSet(testSetId, projIdLocal, $"{cacheKeyBase}");

								// The runs table is built from the cached list on every call, so
								// its dates follow the current recipient's settings.
								testRunsLinkedWithtestSetDetail = GetTableOfTestRunsLinkedWithTestSetDetail(testRunsListForDispl);

								// The test set items come back already ordered by Seq from
								// GetTestSetItems.
								var testSetItems = GetTestSetItems(testSetId, $"{cacheKeyBase}");
								testsLinkedWithtestSetDetail = GetTableOfTestsLinkedWithTestSetDetail(testSetItems.ToList());

								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<TestSet>(testSet, $"{cacheKeyBase}-quickLink");
								}
							}
						}
							break;

						case EntityCode.TestConfiguration:
						{
							var testConfiguration = entity as TestConfiguration;
							if (testConfiguration != null)
							{
								// A test configuration gets a short summary plus the table of runs
								// made with this configuration in the same project.
								entitySummary = GetTestConfigSummary(testConfiguration);
								noteSection = GetNotesSection(EntityCode.TestConfiguration, testConfiguration.Id);
								fileSection = GetFileSection(EntityCode.TestConfiguration, testConfiguration.Id);
								historySection = GetHistorySection(EntityCode.TestConfiguration, testConfiguration.Id);

								int testConfigId = testConfiguration.Id;
								int projIdLocal = testConfiguration.ProjectId;

								var testRunsListForDispl = GetTestRunsForTestConfig(testConfigId, projIdLocal, $"{cacheKeyBase}");
								testConfigurationDetail = GetTableOfTestRunsByTestConfigDetail(testRunsListForDispl.ToList());
								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<TestConfiguration>(testConfiguration, $"{cacheKeyBase}-quickLink");
								}
							}
						}
						break;

						case EntityCode.TestRun:
						{
							var testRun = entity as TestRun;
							if (testRun != null)
							{
								// A test run shows no notes, files or history. It renders its
								// items table, and its quick link comes from the uncached
								// overload.
								entitySummary = GetTestRunSummary(testRun);
								testRunItems = GetTableOfTestRunItemsByTestRunsDetail(testRun.TestRunItems);
								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<TestRun>(testRun);
								}
							}
						}
						break;

						case EntityCode.List:
						{
							var list = entity as List;
							if (list != null)
							{
								// List notes, files and history are filtered by
								// "List-{ListTypeCode}", which the guard at the top of the method
								// ensures is present.
								entitySummary = GetListSummary(list);
								noteSection = GetNotesSection(EntityCode.List, list.Id);
								fileSection = GetFileSection(EntityCode.List, list.Id);
								historySection = GetHistorySection(EntityCode.List, list.Id);

								if (!isDeleted)
								{
									quickUpdateLink = GetQuickUpdateLink<List>(list, $"{cacheKeyBase}-quickLink");
								}
							}
						}
						break;
					}

					// A deleted record gets a red banner naming the deletion time and the acting
					// user, placed directly under the page header.
					if (isDeleted)
					{
						notesForDeleted = GetNoteForDeletedRecord();
					}

					// Braces doubled as {{ }} are literal braces for the CSS and script blocks
					// inside the interpolated string. The rows go into the Area/Value table in
					// this fixed order: folder, summary, custom fields, notes, files. The detail
					// tables and the history table then follow the table in the order shown.
					entityBody = $@"
                <html>
                    <head>
                        <meta http-equiv=Content-Type content='text/html; charset=iso-8859-1'>
                        <title>{curEntityUserFriendlyName} Details</title>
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
                        {pageHeader}
                        {notesForDeleted}
                        <h2><font face='Arial'>{curEntityUserFriendlyName} {id}</font></h2>
                        <p><b><i><font face='Arial'>As of {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(DateTime.Now)} </i></b></font><br>
                        <br>
                        The information below is provided to you courtesy of
                        <a href='{qaCompleteLink}'>QAComplete</a>.
                        &nbsp; If you would like to stop receiving this report or change any
                        of your other email alerts, log into QAComplete and choose Email Alerts
                        from the Table of Contents.
                        {quickUpdateLink}
                        <h3><font color='maroon' face='Arial'>{curEntityUserFriendlyName} Details</font></h3>
                        <table border='1' width='100%'>
                            <tr>
                                <td width='10%' bgcolor='#000000' nowrap>
                                    <font color='#FFFFFF'><b>Area</b></font>
                                </td>
                                <td width ='90%' bgcolor='#000000'>
                                    <font color='#FFFFFF'><b>Value</b></font>
                                </td>
                            </tr>
                            {folderNameSection}
                            {entitySummary}
                            {customFieldSection}
                            {noteSection}
                            {fileSection}
                        </table>
                        {testSetDetail}
                        {releaseTraceability}
                        {testRunsLinkedWithtestSetDetail}
                        {testsLinkedWithtestSetDetail}
                        {testConfigurationDetail}
                        {testRunItems}
                        {historySection}
                        <br>
                     </body>
                </html>";

					// Collapses each CRLF and the indentation after it into one space, which
					// shrinks the body. A line break that is not followed by whitespace is left as
					// it is.
					entityBody = Regex.Replace(entityBody, @"\r\n\s+", " ");

					break;
				}
			}

			// The earlier ContainsKey check returned on a hit, so this Add cannot hit a duplicate
			// key.
			requestData.Add(key, entityBody);

			// Puts the caller's formatting values back and clears the history flag, leaving the
			// context as it was for formatting purposes.
			_requestContext.UserDateFormat = dateFormat;
			_requestContext.UserTimeZoneCode = timeZoneCode;
			_requestContext.UserTimeZoneCodeOffset = timeZoneCodeOffsetOrigValue;
			_requestContext.IsEmailGenerationProcess = false;
			_requestContext.EmailGeneratorAddHistory = false;

			return entityBody;
		}

		/// <summary>
		/// Check <see cref="IAlertBodyGenerator.GetBodyForBulkOperation">IAlertBodyGenerator.GetBodyForBulkOperation</see> method for information
		/// </summary>
		public string GetBodyForBulkOperation(IEnumerable<IEntity> entities, int recipientUserId)
		{
			// A null or empty batch returns an empty string before the context is changed.
			if (entities == null || !entities.Any())
			{
				return string.Empty;
			}

			// Saves the caller's date format, zone and offset so they can be restored after the
			// body is built.
			var dateFormat = _requestContext.UserDateFormat;
			string timeZoneCode = _requestContext.UserTimeZoneCode;
			double timeZoneCodeOrigValue = _requestContext.UserTimeZoneCodeOffset;
			var origUserId = _requestContext.UserId;

			// Same recipient switch as in GetBody: the user id points at the recipient only while
			// the per-user getters run, then goes back to the original.
			_requestContext.UserId = recipientUserId;
			_requestContext.UserDateFormat = GetUserDateFormat();
			_requestContext.UserTimeZoneCode = GetUserTimeZoneCode();
			_requestContext.UserTimeZoneCodeOffset = GetUserTimeZoneCodeOffset();
			_requestContext.UserId = origUserId;

			// The entity type is taken from the first item, so every item in the batch is treated
			// as that type. For lists, the Cast below throws on any other type.
			EntityCode entityCode = entities.First().GetEntityCode();

			// The key holds the entity type, bulk action and zone but no entity ids. For example,
			// "Defect-DeleteEntities-{zone}" is built once, and later calls with the same type,
			// action and zone on this instance get that first body back whatever entities they
			// pass.
			string key = $"{entityCode}-{_requestContext.BulkAction}-{_requestContext.UserTimeZoneCode}";
			string cacheKeyBase = $"{entityCode}-{_requestContext.BulkAction}";

			if (requestData.ContainsKey(key))
			{
				// A cache hit returns the stored body at once.
				return requestData[key];
			}

			var bodyContent = string.Empty;
			var notesForDeleted = string.Empty;
			var pageHeader = GetPageHeader();
			// The plural name is used because the heading covers several items.
			var curEntityUserFriendlyName = entityCode.GetUserFriendlyEntityNamePlural();

			var qacLink = GetQaCompleteLink($"{cacheKeyBase}-qacLink");
			// One three-cell row (id, title, updated by) per entity, in input order.
			var tableContent = GetFastEditTableContent(entities, entityCode);
			// Only the first entity's folder is used, so the detail message names a single folder
			// for the whole batch.
			var folderName = GetFolderName(entities.First());
			var detailMessage = GetDetailMessage(folderName);
			// The enum name of the current bulk action becomes the action word in the heading.
			string bulkActionStr = _requestContext.BulkAction.ToString();

			// shorten the action name (CopyEntities -> Copy) (MoveEntities -> Move)
			if (bulkActionStr.StartsWith("Copy"))
			{
				// Any action whose name starts with "Copy", such as CopyToProjectEntities, is
				// shown as "Copy", and likewise for "Move". Other names, such as DeleteEntities,
				// are shown whole.
				bulkActionStr = "Copy";
			}
			else if (bulkActionStr.StartsWith("Move"))
			{
				bulkActionStr = "Move";
			}

			// A bulk delete gets the same red deleted-record banner as a single delete.
			if (_requestContext.BulkAction == BulkAction.DeleteEntities)
			{
				notesForDeleted = GetNoteForDeletedRecord();
			}

			// In this verbatim string, "" produces a literal double quote in the HTML, and {{ }}
			// produce literal CSS braces.
			var curBody = $@"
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
                    {pageHeader}
                    {notesForDeleted}  
                    <h2><font face = ""Arial"">{curEntityUserFriendlyName} - Fast Edit {bulkActionStr}</font></h2>
                    <p><b><i><font face='Arial'>As of {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(DateTime.Now)} </i></b></font><br>     
                    <br> 
                    The information below is provided to you courtesy of
                    <a href = '{qacLink}'>QAComplete</a>. 
                     &nbsp; If you would like to stop receiving this report or change any
                     of your other email alerts, log into QAComplete and choose Email Alerts
                     from the Table of Contents.
                    <h3><font color = ""maroon"" face = ""Arial"">Details</font></h3>
                    {detailMessage}<br>       
                    <table border = ""1"">         
                        <tr>              
                            <td bgColor = ""#000000"" width=""15%"">
                                <b><font color=""#ffffff""><span class=""size-1"">Id</span></font></b>
                            </td>
                            <td bgColor = ""#000000"" width=""15%"">
                                <b><font color=""#ffffff""><span class=""size-1"">Title</span></font></b>
                            </td>
                            <td bgColor = ""#000000"" width=""15%"">
                                <b ><font color=""#ffffff""><span class=""size-1"">Updated By</span></font></b>
                            </td>
                        </tr>
                        {tableContent}
                    </table>
                    <br>
                </body>
            </html>";

			// Collapses line breaks and indentation in the same way as GetBody, then stores the
			// body under the batch key.
			curBody = Regex.Replace(curBody, @"\r\n\s+", " ");
			requestData.Add(key, curBody);

			// Puts back the three formatting values. The user id was already restored before the
			// body was built.
			_requestContext.UserDateFormat = dateFormat;
			_requestContext.UserTimeZoneCode = timeZoneCode;
			_requestContext.UserTimeZoneCodeOffset = timeZoneCodeOrigValue;

			return curBody;
		}

		/// <summary>
		/// Builds the list summary from metadata rather than fixed properties, because the visible
		/// fields depend on the list type.
		/// </summary>
		private string GetListSummary(List list)
		{
			if (list == null)
			{
				return string.Empty;
			}

			// The caption for the list type heads the "Details" line, for example "{caption} 12 -
			// Details".
			string entityCurName = _listManagerEntityManager.GetListCaption(list.ListTypeCode);
			// The field metadata comes from the request context's project, not from the list, and
			// is sorted by ColNbr so the fields appear in column order.
			var metadataForList = _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, list.ListTypeCode)
				.OrderBy(x => x.ColNbr);
			StringBuilder stringBuilder = new StringBuilder();

			var properties = list.GetType();
			// Hidden fields and fields whose names start with "Date" are skipped. Date fields are
			// shown instead, formatted, in the Important Dates row below.
			foreach (var metadata in metadataForList.Where(x => x.IsColVisible && !x.Name.StartsWith("Date")))
			{
				// Each metadata name is looked up as a public property on the runtime type. A name
				// with no matching property is skipped, so metadata can list fields the List class
				// does not have.
				PropertyInfo p = properties.GetProperty(metadata.Name);
				if (p == null)
				{
					continue;
				}

				// The raw value is inserted through interpolation. A null value prints as nothing,
				// and other values print through ToString without escaping.
				var val = p.GetValue(list, null);
				stringBuilder.AppendLine($"<b>{metadata.Caption}:</b> {val}<br>");
			}

			// After the metadata-driven lines, a fixed tail of counts and opener details follows,
			// then a separate Important Dates row with the created, opened and updated dates.
			return $@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Field Info</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{entityCurName} {list.Id} - Details</b><br><br>
                          {stringBuilder}
                          <b>NbrFiles:</b> {list.NbrFiles}<br>
                          <b>NbrNotes:</b> {list.NbrNotes}<br>
                          <b>NbrEvents:</b> {list.NbrEvents}<br>
                          <b>OpenedByName:</b> {list.OpenedByName}<br>
                          <b>OpenedByEmail:</b> {list.OpenedByEmail}<br>
                          <b>OpenedByCompany:</b> {list.OpenedByCompany}<br>
                        </td>
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                          <b>DateCreated:</b> {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(list.DateCreated)}<br>
                          <b>DateOpened:</b> {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(list.DateOpened)}<br>
                          <b>DateUpdated:</b> {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(list.DateUpdated)} by {list.UserName}<br>
                    </tr>";
		}

		/// <summary>
		/// Builds the defect rows: title and text, important dates, status info and, when resolved,
		/// resolution info.
		/// </summary>
		private string GetDefectSummary(Defect defect)
		{
			if (defect == null)
			{
				return string.Empty;
			}

			string entityCurName = EntityCode.Defect.GetUserFriendlyEntityNameSingular();
			string projectName = GetProjectName(defect.ProjectId);

			string sr_tr = string.Empty;
			// Each optional paragraph is emitted only when its text is not blank, so empty fields
			// leave no label behind.
			if (!string.IsNullOrWhiteSpace(defect.StepsToRepro))
			{
				sr_tr = $"<p><b>Steps To Reproduce:<br></b>{ChangeAmpersandToItsName(defect.StepsToRepro)}</p>";
			}

			string exp = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.ExpectedResults))
			{
				exp = $"<p><b>Expected Results:<br></b>{ChangeAmpersandToItsName(defect.ExpectedResults)}</p>";
			}

			string act = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.ActualResults))
			{
				act = $"<p><b>Actual Results:<br></b>{ChangeAmpersandToItsName(defect.ActualResults)}</p>";
			}

			string entDateResolved = string.Empty;
			string entResolution = string.Empty;
			// DateTime.MinValue means the date was never set. Only a resolved defect gets the Date
			// Resolved line and the whole Resolution Info row, and both reuse the same formatted
			// date.
			if (defect.DateResolved != DateTime.MinValue)
			{
				string dateResolutionValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateResolved);
				entDateResolved = $"<b>Date Resolved:&nbsp;</b>{dateResolutionValue} by {defect.ResolvedByName}<br>";
				entResolution = $@"                        
                        <tr>
                            <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Resolution Info</b></font><p>&nbsp;
                            </td>
                            <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>Resolved by:&nbsp;</b>{defect.ResolvedByName} on {dateResolutionValue}<br>
                                <b>Resolution Code:&nbsp;</b>{defect.ResolutionCode}<br>
                                <b>Resolution:&nbsp;</b>{ChangeAmpersandToItsName(defect.Resolution)}<br>
                            </td>
                        </tr>";
			}

			string entClosed = string.Empty;
			// The Date Closed line is likewise added only when DateClosed differs from MinValue.
			if (defect.DateClosed != DateTime.MinValue)
			{
				entClosed = $"<b>Date Closed:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateClosed)} by {defect.ClosedBy}<br>";
			}

			// Each classification code gets a "label: value" line only when it has text. Absent
			// codes collapse to empty strings in the Status Info cell.
			string sver = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.SoftwareVersionCode))
			{
				sver = $"<b>Software Version:&nbsp;</b>{defect.SoftwareVersionCode}<br>";
			}

			string hfound = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.HowFoundCode))
			{
				hfound = $"<b>How Found:&nbsp;</b>{defect.HowFoundCode}<br>";
			}

			string module = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.ModuleCode))
			{
				module = $"<b>Module:&nbsp;</b>{defect.ModuleCode}<br>";
			}

			string farea = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.FunctionalAreaCode))
			{
				farea = $"<b>Functional Area:&nbsp;</b>{defect.FunctionalAreaCode}<br>";
			}

			string issue = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.IssueCode))
			{
				issue = $"<b>Issue:&nbsp;</b>{defect.IssueCode}<br>";
			}

			string origin = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.OriginCode))
			{
				origin = $"<b>Origin:&nbsp;</b>{defect.OriginCode}<br>";
			}

			string type = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.TypeCode))
			{
				type = $"<b>Type:&nbsp;</b>{defect.TypeCode}<br>";
			}

			string assto = string.Empty;
			if (!string.IsNullOrWhiteSpace(defect.AssignedToName))
			{
				assto = $"<b>Assigned To:&nbsp;</b>{defect.AssignedToName}<br>";
			}

			// The title and opener name are HTML-encoded, while the description and step texts
			// only go through the ampersand rule, so markup in them is kept.
			return $@"
                        <tr>
                            <td width='10 %' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Title / Description</b></font>
                            </td>
                            <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>{entityCurName} {defect.Id} - {System.Web.HttpUtility.HtmlEncode(defect.Title)}</b>
                                <p><b>Description:</b><br>{ChangeAmpersandToItsName(defect.Description)}</p>
                                {sr_tr}
                                {exp}
                                {act}
                            </td>
                        </tr>
                        <tr>
                            <td width='10 %' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Important Dates</b></font>
                            </td>
                            <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>Date Opened:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateOpened)} by {System.Web.HttpUtility.HtmlEncode(defect.OpenedByName)}<br>
                                {entDateResolved}
                                {entClosed}
                                <b>Date Updated:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(defect.DateUpdated)} by {defect.UserName}<br>
                            </td>
                        </tr>
                        <tr>
                            <td width='10 %' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                                <font color='maroon'><b>Status Info</b></font><p>&nbsp;
                            </td>
                            <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                                <b>Project:&nbsp;</b>{projectName}<br>
                                <b>Status:&nbsp;</b>{defect.StatusCode}<br>
                                <b>Severity:&nbsp;</b>{defect.SeverityCode}<br>
                                <b>Priority:&nbsp;</b>{defect.PriorityCode}<br>
                                {sver}
                                {hfound}
                                {module}
                                {farea}
                                {issue}
                                {origin}
                                {type}
                                {assto}
                            </td>
                        </tr>
                        {entResolution}";
		}

		/// <summary>
		/// Builds the requirement rows with the same three-row layout as a defect, minus the
		/// resolution row.
		/// </summary>
		private string GetRequirementSummary(Requirement requirement)
		{
			if (requirement == null)
			{
				return string.Empty;
			}

			string entityCurName = EntityCode.Requirement.GetUserFriendlyEntityNameSingular();
			string projectName = GetProjectName(requirement.ProjectId);

			// The business rule is inserted as stored. The comments below go through the ampersand
			// rule like the description.
			string br = string.Empty;
			if (!string.IsNullOrWhiteSpace(requirement.BusinessRule))
			{
				br = $"<p><b>Business Rule:<br></b>{requirement.BusinessRule}</p>";
			}

			string comm = string.Empty;
			if (!string.IsNullOrWhiteSpace(requirement.Comments))
			{
				comm = $"<p><b>Comments:<br></b>{ChangeAmpersandToItsName(requirement.Comments)}</p>";
			}

			string entDateDue = string.Empty;
			// EstFinish is shown as "Date Due" and ActFinish as "Date Completed", each only when
			// it is not MinValue.
			if (requirement.EstFinish != DateTime.MinValue)
			{
				entDateDue = $"<b>Date Due:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.EstFinish)}<br>";
			}

			string entDateCompleted = string.Empty;
			if (requirement.ActFinish != DateTime.MinValue)
			{
				entDateCompleted = $"<b>Date Completed:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.ActFinish)}<br>";
			}

			string group = string.Empty;
			if (!string.IsNullOrWhiteSpace(requirement.Grouping))
			{
				group = $"<b>Group:&nbsp;</b>{requirement.Grouping}<br>";
			}

			string subg = string.Empty;
			if (!string.IsNullOrWhiteSpace(requirement.SubGrouping))
			{
				subg = $"<b>Sub Group:&nbsp;</b>{requirement.SubGrouping}<br>";
			}

			string keywords = string.Empty;
			if (!string.IsNullOrWhiteSpace(requirement.Keywords))
			{
				keywords = $"<b>Keywords:&nbsp;</b>{requirement.Keywords}<br>";
			}

			string assto = string.Empty;
			if (!string.IsNullOrWhiteSpace(requirement.AssignedToName))
			{
				assto = $"<b>Assigned To:&nbsp;</b>{requirement.AssignedToName}<br>";
			}

			// The estimated and actual hours are always printed, even when unset, unlike the
			// optional lines above.
			return $@"
                <tr>
                   <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Title / Description</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{entityCurName} {requirement.Id} - {requirement.Title}</b>
                        <p><b>Description:</b> <br>
                        {ChangeAmpersandToItsName(requirement.Description)}</p>
                        {br}
                        {comm}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Important Dates</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.DateCreated)}<br>
                        {entDateDue}
                        {entDateCompleted}
                        <b>Date Updated:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(requirement.DateUpdated)} by {requirement.UserName}<br>
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Status Info</b></font><p>&nbsp;
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{projectName}<br>
                        <b>Status:&nbsp;</b>{requirement.StatusCode}<br>
                        {group}
                        {subg}
                        {keywords}
                        <b>Estimated Hours:&nbsp;</b>{requirement.EstHrs}<br>
                        <b>Actual Hours:&nbsp;</b>{requirement.ActHrs}<br>
                        {assto}
                    </td>
                </tr>
           ";
		}

		/// <summary>
		/// Builds the release rows from a ViewRelease, where many dates and numbers are nullable.
		/// </summary>
		private string GetReleaseSummary(ViewRelease release)
		{
			if (release == null)
			{
				return string.Empty;
			}

			string entityCurName = EntityCode.Release.GetUserFriendlyEntityNameSingular();
			string projectName = GetProjectName(release.ProjectId);

			string iDesc = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.Description))
			{
				iDesc = $"<p><b>Description:<br/></b>{ChangeAmpersandToItsName(release.Description)}</p>";
			}

			string estStart = string.Empty;
			// A nullable date is shown only when it has a value that is not MinValue, so both null
			// and MinValue mean "not set".
			if (release.EstStartDate.HasValue && release.EstStartDate != DateTime.MinValue)
			{
				string estStartDateValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.EstStartDate.Value);
				estStart = $"<b>Est Start Date:&nbsp;</b>{estStartDateValue}<br/>";
			}

			string estFin = string.Empty;
			if (release.EstFinishDate.HasValue && release.EstFinishDate != DateTime.MinValue)
			{
				string estEndDateValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.EstFinishDate.Value);
				estFin = $"<b>Est Finish Date:&nbsp;</b>{estEndDateValue}<br/>";
			}

			string relStatus = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.StatusCode))
			{
				relStatus = $"<b>Status:&nbsp;</b>{release.StatusCode}<br/>";
			}

			// Active and Auto Adjust are always printed as Yes or No.
			string active = release.IsActive ? "Yes" : "No";

			string release_1 = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.ReleaseName))
			{
				release_1 = $"<b>Release:&nbsp;</b>{release.ReleaseName}<br/>";
			}

			string type = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.ReleaseType))
			{
				type = $"<b>Type:&nbsp;</b>{release.ReleaseType}<br/>";
			}

			string gparent = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.ParentName))
			{
				gparent = $"<b>Parent item:&nbsp;</b>{release.ParentName}<br/>";
			}

			string auto = release.IsAutoAdjustEstDates ? "Yes" : "No";

			string own = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.OwnerName))
			{
				own = $"<b>Owner:&nbsp;</b>{release.OwnerName}<br/>";
			}

			string a2 = string.Empty;
			if (!string.IsNullOrWhiteSpace(release.AssignedToName))
			{
				a2 = $"<b>Assigned To:&nbsp;</b>{release.AssignedToName}<br/>";
			}

			string eHrs = string.Empty;
			// Nullable hour and percentage fields are printed only when they are not null. Zero
			// still prints.
			if (release.EstHrs != null)
			{
				eHrs = $"<b>Est Hours:&nbsp;</b>{release.EstHrs}<br/>";
			}

			string eHrsRemaining = string.Empty;
			if (release.EstHrsRemaining != null)
			{
				eHrsRemaining = $"<b>Est Hours Remaining:&nbsp;</b>{release.EstHrsRemaining}<br/>";
			}

			string actStart = string.Empty;
			if (release.ActStart.HasValue && release.ActStart != DateTime.MinValue)
			{
				string actStartDateValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.ActStart.Value);
				actStart = $"<b>Act Start Date:&nbsp;</b>{actStartDateValue}<br/>";
			}

			string actFin = string.Empty;
			if (release.ActFinish.HasValue && release.ActFinish != DateTime.MinValue)
			{
				string actEndDateValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.ActFinish.Value);
				actFin = $"<b>Act Finish Date:&nbsp;</b>{actEndDateValue}<br/>";
			}

			string aHrs = string.Empty;
			if (release.ActHrs != null)
			{
				aHrs = $"<b>Act Hours:&nbsp;</b>{release.ActHrs}<br/>";
			}

			string pct = string.Empty;
			if (release.pctComplete != null)
			{
				pct = $"<b>% Complete:&nbsp;</b>{release.pctComplete}<br/>";
			}

			string vhr = string.Empty;
			if (release.ProjectedVarianceHrs != null)
			{
				vhr = $"<b>Variance:&nbsp;</b>{release.ProjectedVarianceHrs}<br/>";
			}

			string vp = string.Empty;
			if (release.ProjectedVariancePct != null && release.ProjectedVariancePct < 0)
			{
				vp = $"<b>% Variance:&nbsp;</b>{release.ProjectedVariancePct}<br/>";
			}

			string ndef = string.Empty;
			if (release.NbrDefects < 0)
			{
				ndef = $"<b># Defects:&nbsp;</b>{release.NbrDefects}<br/>";
			}

			string npplan = string.Empty;
			if (release.NbrProjectPlans < 0)
			{
				npplan = $"<b># Proj Plans:&nbsp;</b>{release.NbrProjectPlans}<br/>";
			}

			string npptask = string.Empty;
			if (release.NbrProjectPlanTasks < 0)
			{
				npptask = $"<b># Proj Plan Tasks:&nbsp;</b>{release.NbrProjectPlanTasks}<br/>";
			}

			string nqtask = string.Empty;
			if (release.NbrQuickTasks < 0)
			{
				nqtask = $"<b># Agile Tasks:&nbsp;</b>{release.NbrQuickTasks}<br/>";
			}

			string nreq = string.Empty;
			if (release.NbrRequirements < 0)
			{
				nreq = $"<b># Requirements:&nbsp;</b>{release.NbrRequirements}<br/>";
			}

			string ntest = string.Empty;
			if (release.NbrTests < 0)
			{
				ntest = $"<b># Tests:&nbsp;</b>{release.NbrTests}<br/>";
			}

			string ntestset = string.Empty;
			if (release.NbrTestSets < 0)
			{
				ntestset = $"<b># Test Sets:&nbsp;</b>{release.NbrTestSets}<br/>";
			}


			// The heading uses the release name with its folder path, not the id as the other
			// summaries do.
			return $@"
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Title / Description</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{entityCurName} - {release.FullReleaseNameWithFolder}</b>
                        {iDesc}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Important Dates</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.DateCreated)}<br/>
                        <b>Date Updated:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(release.DateUpdated)} by {release.UserName}<br/>
                        {estStart}
                        {estFin}
                        {eHrs}
                        {eHrsRemaining}
                        {actStart}
                        {actFin}
                        {aHrs}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Status Info</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{projectName}<br/>
                        {relStatus}
                        <b>Active:&nbsp;</b>{active}<br/>
                        {release_1}
                        {type}
                        {gparent}
                        {pct}
                        {vhr}
                        {vp}
                        <b>Auto Adjust Est Dates ?:&nbsp;</b>{auto}<br/>
                        {ndef}
                        {npplan}
                        {npptask}
                        {nqtask}
                        {nreq}
                        {ntest}
                        {ntestset}
                        {own}
                        {a2}
                    </td>
                </tr>
            ";
		}

		/// <summary>
		/// Builds the test rows: title and description, dates, and status info including the
		/// version.
		/// </summary>
		private string GetTestSummary(Test test)
		{
			if (test == null)
			{
				return string.Empty;
			}

			string entityCurName = EntityCode.Test.GetUserFriendlyEntityNameSingular();
			string projectName = GetProjectName(test.ProjectId);

			string testDesc2 = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.Description))
			{
				testDesc2 = $"<p><b>Description:<br/></b>{ChangeAmpersandToItsName(test.Description)}</p>";
			}

			string ditlastrun = string.Empty;
			// The last-run line appears only when LastRunDate is set. The runner's name is
			// appended only when one is known.
			if (test.LastRunDate != DateTime.MinValue)
			{
				ditlastrun = $"<b>Date Last Run:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(test.LastRunDate)}";
				if (!string.IsNullOrWhiteSpace(test.LastRunByName))
				{
					ditlastrun += $"by {test.LastRunByName}<br>";
				}
			}

			string statuscode = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.StatusCode))
			{
				statuscode = $"<b>Status:&nbsp;</b>{test.StatusCode}<br>";
			}

			string priority = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.Priority))
			{
				priority = $"<b>Priority:&nbsp;</b>{test.Priority}<br>";
			}

			string execType = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.ExecutionType))
			{
				execType = $"<b>Execution Type:&nbsp;</b>{test.ExecutionType}<br>";
			}

			string testType = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.TestType))
			{
				testType = $"<b>Test Type:&nbsp;</b>{test.TestType}<br>";
			}

			string own = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.OwnerName))
			{
				own = $"<b>Owner:&nbsp;</b>{test.OwnerName}<br>";
			}

			string assto = string.Empty;
			if (!string.IsNullOrWhiteSpace(test.AssignedToName))
			{
				assto = $"<b>Assigned To:&nbsp;</b>{test.AssignedToName}<br>";
			}

			// The version is always printed. Status, priority, execution type, test type, owner
			// and assignee appear only when set.
			return $@"
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Title / Description</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{entityCurName} {test.Id} - {test.Title}</b>
                        {testDesc2}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Important Dates</b></font>
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(test.DateCreated)}<br>
                        <b>Date Updated:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(test.DateUpdated)} by {test.UserName}<br>
                        {ditlastrun}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                        <font color='maroon'><b>Status Info</b></font><p>&nbsp;
                    </td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{projectName}<br>
                        <b>Version:&nbsp;</b>{test.Version}<br>
                        {statuscode}
                        {priority}
                        {execType}
                        {testType}
                        {own}
                        {assto}
                    </td>
                </tr>
            ";
		}

		/// <summary>
		/// Builds the test set rows, including four optional schedule dates and a formatted average
		/// run time.
		/// </summary>
		private string GetTestSetSummary(TestSet testSet)
		{
			if (testSet == null)
			{
				return string.Empty;
			}

			string entityCurName = EntityCode.TestSet.GetUserFriendlyEntityNameSingular();
			string projectName = GetProjectName(testSet.ProjectId);

			string desc2 = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.Description))
			{
				desc2 = $"<p><b>Description:<br></b>{ChangeAmpersandToItsName(testSet.Description)}</p>";
			}

			// The "by" suffix, and its line break, are added only when a last-run user name
			// exists.
			string ldate = string.Empty;
			if (testSet.LastRunDate != DateTime.MinValue)
			{
				ldate = $"<b>Date Last Run:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.LastRunDate)}";
				if (!string.IsNullOrWhiteSpace(testSet.LastRunByUserName))
				{
					ldate += $" by {testSet.LastRunByUserName}<br>";
				}
			}

			string edate = string.Empty;
			if (testSet.EstStart != DateTime.MinValue)
			{
				edate = $"<b>Est Start Date:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.EstStart)}<br>";
			}

			string edate2 = string.Empty;
			if (testSet.EstFinish != DateTime.MinValue)
			{
				edate2 = $"<b>Est Finish Date:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.EstFinish)}<br>";
			}

			string adate = string.Empty;
			if (testSet.ActStart != DateTime.MinValue)
			{
				adate = $"<b>Act Start Date:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.ActStart)}<br>";
			}

			string adate2 = string.Empty;
			if (testSet.ActFinish != DateTime.MinValue)
			{
				adate2 = $"<b>Act Finish Date:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.ActFinish)}<br>";
			}

			string statuscode = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.StatusCode))
			{
				statuscode = $"<b>Status:&nbsp;</b>{testSet.StatusCode}<br>";
			}

			string priority = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.PriorityCode))
			{
				priority = $"<b>Priority:&nbsp;</b>{testSet.PriorityCode}<br>";
			}

			string assto = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.AssignedToName))
			{
				assto = $"<b>Assigned To:&nbsp;</b>{testSet.AssignedToName}<br>";
			}

			string own = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.OwnerName))
			{
				own = $"<b>Owner:&nbsp;</b>{testSet.OwnerName}<br>";
			}

			string execType = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.ExecutionType))
			{
				execType = $"<b>Execution Type:&nbsp;</b>{testSet.ExecutionType}<br>";
			}

			// IsActive and IsSequential are always printed, as Yes or No.
			string active = $"<b>Is Active?:&nbsp;</b>{(testSet.IsActive ? "Yes" : "No")}<br>";

			string isSeq = $"<b>Is Sequential?:&nbsp;</b>{(testSet.IsSequential ? "Yes" : "No")}<br>";

			string lrunstatus = string.Empty;
			if (!string.IsNullOrWhiteSpace(testSet.LastRunStatus))
			{
				lrunstatus = $"<b>Last Run Status:&nbsp;</b>{testSet.LastRunStatus}<br>";
			}

			// The average run time is split into hours, minutes and seconds, each padded to two
			// digits. For an integral value of 3725: 3725/3600 = 1, 3725/60%60 = 2 and 3725%60 =
			// 5, giving "01:02:05". PadLeft never truncates, so 100 hours or more keeps every
			// digit.
			string avgr = (testSet.AvgRunTime / 3600).ToString();
			string avghrs = avgr.PadLeft(2, '0');
			string avgr1 = (testSet.AvgRunTime / 60 % 60).ToString();
			string avgmins = avgr1.PadLeft(2, '0');
			string avgr2 = (testSet.AvgRunTime % 60).ToString();
			string avgsecs = avgr2.PadLeft(2, '0');
			string avgruntime = $"<b>Avg Run Time:&nbsp;</b>{avghrs}:{avgmins}:{avgsecs}<br>";

			string pctcomplete = string.Empty;
			// The percent complete line is shown only when it is above zero, so 0% is hidden.
			if (testSet.PctComplete > 0)
			{
				pctcomplete = $"<b>% Complete:&nbsp;</b>{testSet.PctComplete}<br>";
			}

			return $@"
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Title / Description</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>{entityCurName} {testSet.Id} - {testSet.Title}</b>
                        {desc2}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.DateCreated)}<br>
                        <b>Date Updated:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testSet.DateUpdated)} by {testSet.UserName}<br>
                        {ldate}
                        {edate}
                        {edate2}
                        {adate}
                        {adate2}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Status Info</b></font><p>&nbsp;</td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{projectName}<br>
                        {statuscode}
                        {priority}
                        {assto}
                        {own}
                        {execType}
                        {active}
                        {isSeq}
                        {lrunstatus}
                        {avgruntime}
                        {pctcomplete}
                    </td>
                </tr>
            ";
		}

		/// <summary>
		/// Builds a short configuration summary: an optional description row, the dates, and an
		/// Active row.
		/// </summary>
		private string GetTestConfigSummary(TestConfiguration testConfiguration)
		{
			if (testConfiguration == null)
			{
				return string.Empty;
			}

			string enDesc = string.Empty;
			// The Description row is added only when there is text, and the text goes through the
			// ampersand rule.
			if (!string.IsNullOrWhiteSpace(testConfiguration.Description))
			{
				enDesc = $@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Description</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{ChangeAmpersandToItsName(testConfiguration.Description)}</b></td>
                    </tr>
                ";
			}

			// IsActive is interpolated directly, so it prints through the bool's ToString rather
			// than as Yes/No.
			return $@"
                {enDesc}
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Date Created:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testConfiguration.DateCreated)}<br>
                        <b>Date Updated:&nbsp;</b>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testConfiguration.DateUpdated)} by {testConfiguration.UserName}<br>
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Active?</b></font><p>&nbsp;</td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>{testConfiguration.IsActive}<br></td>
                </tr>
            ";
		}

		/// <summary>
		/// Builds the test run rows: four optional context rows, then dates and counts.
		/// </summary>
		private string GetTestRunSummary(TestRun testRun)
		{
			if (testRun == null)
			{
				return string.Empty;
			}

			string projectName = GetProjectName(testRun.ProjectId);

			// The Test Set, Configuration, Release and Host rows each appear only when their name
			// or host text is present.
			string tset = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.TestSetName))
			{
				tset = $@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Test Set</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>Test Set #{testRun.TestSetId} - {testRun.TestSetName}</b></td>
                    </tr>
                ";
			}

			string conf = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.ConfigurationName))
			{
				conf = $@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Configuration</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>Configuration #{testRun.TestConfigId} - {testRun.ConfigurationName}</b></td>
                    </tr>
                ";
			}

			string relName = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.ReleaseName))
			{
				relName = $@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Release</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{testRun.ReleaseName}</b></td>
                    </tr>
                ";
			}

			// Host (Test Machine)
			string thost = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.TestHost))
			{
				thost = $@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Host</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{testRun.TestHost}</b></td>
                    </tr>
                ";
			}

			// Run Started - Run Finished
			string fin = "not finished";
			// "not finished" stands in for the end date until DateFinished differs from MinValue.
			if (testRun.DateFinished != DateTime.MinValue)
			{
				fin = $"{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateFinished)}";
			}

			// TEST RUN INFORMATION
			// STATUS
			string sc2 = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.StatusCode))
			{
				sc2 = $"<b>Status:&nbsp;</b>{testRun.StatusCode}<br>";
			}

			string edc = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.ExecutionType))
			{
				edc = $"<b>Execution Type:&nbsp;</b>{testRun.ExecutionType}<br>";
			}

			// This summary prints Y/N for the sequential flag, unlike the Yes/No used by the test
			// set summary.
			string isSeq = testRun.IsSequential ? "Y" : "N";

			// RUN TIME
			string rt = string.Empty;
			if (!string.IsNullOrWhiteSpace(testRun.RunTimeFormated))
			{
				rt = $"<b>Run Time:&nbsp;</b>{testRun.RunTimeFormated}<br>";
			}

			// The dates row reads "start-finish by creator". The five counts are always printed,
			// and run time only when its formatted text exists.
			return $@"
                {tset}
                {conf}
                {relName}
                {thost}
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Important Dates</b></font></td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateStarted)}-{fin} by {testRun.CreateUserName}
                    </td>
                </tr>
                <tr>
                    <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Status Info</b></font><p>&nbsp;</td>
                    <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                        <b>Project:&nbsp;</b>{projectName}<br>
                        {sc2}
                        {edc}
                        <b>Is Sequential ?:&nbsp;</b>{isSeq}<br>
                        <b># Tests:&nbsp;</b>{testRun.NbrTests}<br>
                        <b># Passed:&nbsp;</b>{testRun.NbrPassed}<br>
                        <b># Failed:&nbsp;</b>{testRun.NbrFailed}<br>
                        <b># Blocked:&nbsp;</b>{testRun.NbrBlocked}<br>
                        <b># Awaiting Run:&nbsp;</b>{testRun.NbrAwaitingRun}<br>
                        {rt}
                    </td>
                </tr>
            ";
		}

		/// <summary>
		/// Looks up a project name once per id and caches it. A missing project yields an empty
		/// string, which is also cached.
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
				projName = _projectRepository.Get(projId)?.ProjName ?? string.Empty;
				projectsCache.Add(projId, projName);
			}
			return projName;
		}

		/// <summary>
		/// Builds the five release traceability tables: requirements, tests, test sets, defects and
		/// work hours. Each view is filtered by Id equal to the release id.
		/// </summary>
		private string GetReleaseTraceability(ViewRelease release)
		{
			if (release == null)
			{
				return string.Empty;
			}

			int releaseId = release.Id;

			// Each query is materialised with ToList before it is passed to its table builder,
			// which returns an empty string for an empty list. The result can therefore be only
			// whitespace when nothing is linked.
			var functionalSpecsLinkedWithReleaseEntities = _viewFunctionalSpecStatsByReleaseRepository.GetCollection(x => x.Id == releaseId).ToList();
			string specStatsByReleaseDetail = GetTableOfFunctionalSpecsLinkedWithReleaseDetail(functionalSpecsLinkedWithReleaseEntities);

			var testsLinkedWithReleaseEntities = _viewTestStatsByReleaseRepository.GetCollection(x => x.Id == releaseId).ToList();
			string testStatsByReleaseDetail = GetTableOfTestsLinkedWithReleaseDetail(testsLinkedWithReleaseEntities);

			var testSetsLinkedWithReleaseEntities = _viewTestSetStatsByReleaseRepository.GetCollection(x => x.Id == releaseId).ToList();
			string testSetStatsByReleaseDetail = GetTableOfTestSetsLinkedWithReleaseDetail(testSetsLinkedWithReleaseEntities);

			var bugsLinkedWithReleaseEntities = _viewBugStatsByReleaseRepository.GetCollection(x => x.Id == releaseId).ToList();
			string bugStatsByReleaseDetail = GetTableOfBugsLinkedWithReleaseDetail(bugsLinkedWithReleaseEntities);

			var workHoursLinkedWithReleaseEntities = _viewWorkHoursStatsByReleaseRepository.GetCollection(x => x.Id == releaseId).ToList();
			string workHoursStatsByReleaseDetail = GetTableOfWorkHoursLinkedWithReleaseDetail(workHoursLinkedWithReleaseEntities);

			return $@"
                {specStatsByReleaseDetail}
                {testStatsByReleaseDetail}
                {testSetStatsByReleaseDetail}
                {bugStatsByReleaseDetail}
                {workHoursStatsByReleaseDetail}
            ";
		}

		/// <summary>
		/// Caches the traceability block per release under the "-RelTrace" key, so the five view
		/// queries run once per release on this instance.
		/// </summary>
		private string GetReleaseTraceability(ViewRelease release, string cacheKey)
		{
			string text;
			if (sectionsCache.ContainsKey(cacheKey))
			{
				text = sectionsCache[cacheKey];
			}
			else
			{
				text = GetReleaseTraceability(release);
				sectionsCache.Add(cacheKey, text);
			}
			return text;
		}

		/// <summary>
		/// Renders the requirements-by-release table with per-row counts, a totals row and a
		/// percentage row.
		/// </summary>
		private string GetTableOfFunctionalSpecsLinkedWithReleaseDetail(List<ViewFunctionalSpecStatsByRelease> entities)
		{
			if (entities == null)
			{
				return string.Empty;
			}

			// No rows means no heading and no table at all.
			if (!entities.Any())
			{
				return string.Empty;
			}

			string entityCurNamePlural = EntityCode.Requirement.GetUserFriendlyEntityNameSingular();
			var qacInfo = new StringBuilder();
			var headerArea = GetTableOfFunctionalSpecsLinkedWithReleaseHeader();

			// The totals are summed from nullable counts with null treated as 0, while the rows
			// show a null count as a blank cell.
			int nbrRuns = 0;
			int nbrPassed = 0;
			int nbrFailed = 0;
			int nbrAwaitingRun = 0;
			int nbrBugs = 0;

			foreach (var entity in entities)
			{
				qacInfo.Append(GetTableOfFunctionalSpecsLinkedWithReleaseRow(entity));

				nbrRuns += entity.NbrRuns ?? 0;
				nbrPassed += entity.NbrPassed ?? 0;
				nbrFailed += entity.NbrFailed ?? 0;
				nbrAwaitingRun += entity.NbrAwaitingRun ?? 0;
				nbrBugs += entity.NbrBugs ?? 0;
			}

			string pctpassed = "&nbsp;";
			string pctfailed = "&nbsp;";
			string pctawaitingRun = "&nbsp;";
			string pctBugs = "&nbsp;";

			// The percentages are computed only when there were runs, using integer division that
			// truncates. For example, 7 passed of 9 runs gives 700/9 = 77%. Defects are also
			// divided by runs, so 3 defects over 2 runs shows 150%. With zero runs every
			// percentage cell stays blank.
			if (nbrRuns > 0)
			{
				pctpassed = nbrPassed * 100 / nbrRuns + "%";
				pctfailed = nbrFailed * 100 / nbrRuns + "%";
				pctawaitingRun = nbrAwaitingRun * 100 / nbrRuns + "%";
				pctBugs = nbrBugs * 100 / nbrRuns + "%";
			}

			// The percentage row leaves the "# Runs" column blank, so each percentage sits under
			// its own count column.
			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    {headerArea}
                    {qacInfo}
                    <tr bgcolor='#EEECE1'>
                        <td width='50%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>Total</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{nbrRuns}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{nbrPassed}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{nbrFailed}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{nbrAwaitingRun}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{nbrBugs}</font>
                        </td>
                    </tr>
                    <tr bgcolor='#EEECE1'>
                        <td width='50%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>Percentage</font>
                        </td>
                        <td width='10%' valign='top' align='right'> &nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{pctpassed}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{pctfailed}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{pctawaitingRun}</font>
                        </td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{pctBugs}</font>
                        </td>
                    </tr>
                </table>
              ";
		}

		/// <summary>
		/// Renders one requirement row. Null counts and blank titles become &amp;nbsp; so the cells
		/// keep their borders when rendered.
		/// </summary>
		private string GetTableOfFunctionalSpecsLinkedWithReleaseRow(ViewFunctionalSpecStatsByRelease entity)
		{
			string empty = "&nbsp;";

			string nbrRuns = empty;
			if (entity.NbrRuns.HasValue)
			{
				nbrRuns = $"{entity.NbrRuns}";
			}

			string nbrPassed = empty;
			if (entity.NbrPassed.HasValue)
			{
				nbrPassed = $"{entity.NbrPassed}";
			}

			string nbrFailed = empty;
			if (entity.NbrFailed.HasValue)
			{
				nbrFailed = $"{entity.NbrFailed}";
			}

			string nbrAwaitingRun = empty;

			if (entity.NbrAwaitingRun.HasValue)
			{
				nbrAwaitingRun = $"{entity.NbrAwaitingRun}";
			}

			string nbrBugs = empty;
			if (entity.NbrBugs.HasValue)
			{
				nbrBugs = $"{entity.NbrBugs}";
			}

			return $@"
                <tr>
                    <td width='50%' bgcolor='#FFFFFF' valign='top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.Title) ? empty : entity.Title)}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{nbrRuns}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{nbrPassed}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{nbrFailed}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{nbrAwaitingRun}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'>
                        <font color='black'>{nbrBugs}</font>
                    </td>
                </tr>
            ";
		}

		/// <summary>
		/// The header cells are in the same order as the row and totals cells: Requirement, Runs,
		/// Passed, Failed, Awaiting Run, Defects.
		/// </summary>
		private string GetTableOfFunctionalSpecsLinkedWithReleaseHeader()
		{
			return @"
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
		}

		/// <summary>
		/// Renders the tests-by-release table. Only the defect column is totalled.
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

			string entityCurNamePlural = EntityCode.Test.GetUserFriendlyEntityNameSingular();
			var qacInfo = new StringBuilder();
			string headerArea1 = GetTableOfTestsLinkedWithReleaseHeader();

			int nbrBugs = 0;
			// NbrBugs is a plain int here, so it is added without a null check.
			foreach (var entity in entities)
			{
				qacInfo.Append(GetTableOfTestsLinkedWithReleaseRow(entity));
				nbrBugs += entity.NbrBugs;
			}

			string pctBugs = string.Empty;
			if (nbrBugs > 0)
			{
				pctBugs = (nbrBugs * 100 / nbrBugs) + "%";
			}
			else //0% if no defects exist
			{
				pctBugs = "0%";
			}

			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    {headerArea1}
                    {qacInfo}
                    <tr bgcolor='#EEECE1'>
                        <td width='20%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>Total</font>
                        </td>
                        <td width='10%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'>
                            <font color='black'>{nbrBugs}</font>
                        </td>
                    </tr>
                    <tr bgcolor='#EEECE1'>
                        <td width='20%' valign='top' align='right' style='font-weight:bold'><font color='black'>Percentage</font></td>
                        <td width='10%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='20%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{pctBugs}</font></td>
                    </tr>
                </table>
            ";
		}

		/// <summary>
		/// Renders one test row. The last-run date is blank when it is null or MinValue, and blank
		/// text fields become &amp;nbsp;.
		/// </summary>
		private string GetTableOfTestsLinkedWithReleaseRow(ViewTestStatsByRelease entity)
		{
			string actualDateLastRun = "&nbsp;";
			if (entity.LastRunDate != null && entity.LastRunDate != DateTime.MinValue)
			{
				actualDateLastRun = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(entity.LastRunDate.Value);
			}

			return $@"
                <tr>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.Title) ? "&nbsp;" : entity.Title)}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.StatusCode) ? "&nbsp;" : entity.StatusCode)}</font>
                    </td>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.AssignedToName) ? "&nbsp;" : entity.AssignedToName)}</font>
                    </td>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{actualDateLastRun}</font>
                    </td>
                    <td width='20%' bgcolor='#FFFFFF' valign= 'top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.LastRunTestSetTitle) ? "&nbsp;" : entity.LastRunTestSetTitle)}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign= 'top' align='right'>
                        <font color='black'>{entity.NbrBugs}</font>
                    </td>
                </tr>
            ";
		}

		/// <summary>
		/// The six header columns match the order of the row cells.
		/// </summary>
		private string GetTableOfTestsLinkedWithReleaseHeader()
		{
			return @"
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
		}

		/// <summary>
		/// Renders the test-sets-by-release table with run, pass, fail and awaiting totals plus
		/// percentages.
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

			string entityCurNamePlural = EntityCode.TestSet.GetUserFriendlyEntityNameSingular();
			string headerArea1 = GetTableOfTestSetsLinkedWithReleaseHeader();
			var qacInfo = new StringBuilder();

			int nbrRuns = 0;
			int nbrPassed = 0;
			int nbrFailed = 0;
			int nbrAwaitingRun = 0;

			foreach (var entity in entities)
			{
				qacInfo.Append(GetTableOfTestSetsLinkedWithReleaseRow(entity));

				// Only NbrRuns is nullable and is added only when present. The other three counts
				// are plain ints.
				if (entity.NbrRuns.HasValue)
				{
					nbrRuns += entity.NbrRuns.Value;
				}
				nbrPassed += entity.NbrPassed;
				nbrFailed += entity.NbrFailed;
				nbrAwaitingRun += entity.NbrAwaitingRun;
			}

			string pctpassed = "&nbsp;";
			string pctfailed = "&nbsp;";
			string pctawaitingRun = "&nbsp;";

			// The percentages use truncating integer division over total runs. For example, 3
			// passed of 4 runs gives 75%, and zero runs leaves the cells blank.
			if (nbrRuns > 0)
			{
				pctpassed = nbrPassed * 100 / nbrRuns + "%";
				pctfailed = nbrFailed * 100 / nbrRuns + "%";
				pctawaitingRun = nbrAwaitingRun * 100 / nbrRuns + "%";
			}

			// Each summary row has six cells to match the header: the two name columns, then the
			// four numeric columns.
			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    {headerArea1}
                    {qacInfo}
                    <tr bgcolor='#EEECE1'>
                        <td width='30%' valign='top' align='right' style='font-weight:bold'><font color='black'>Total</font></td>
                        <td width='30%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{nbrRuns}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{nbrPassed}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{nbrFailed}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{nbrAwaitingRun}</font></td>
                    </tr>
                    <tr bgcolor='#EEECE1'>
                        <td width='30%' valign='top' align='right' style='font-weight:bold'><font color='black'>Percentage</font></td>
                        <td width='30%'>&nbsp;</td>
                        <td width='10%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{pctpassed}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{pctfailed}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{pctawaitingRun}</font></td>
                    </tr>
                </table>
            ";
		}

		private string GetTableOfTestSetsLinkedWithReleaseHeader()
		{
			return @"
                <tr>
                    <td width='30%' bgcolor='#000000' align='left' style='font-weight:bold'><font color='#FFFFFF'>Test Set</font></td>
                    <td width='30%' bgcolor='#000000' align='left' style='font-weight:bold'><font color='#FFFFFF'>Configuration</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Runs</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Passed</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Failed</font></td>
                    <td width='10%' bgcolor='#000000' align='right' style='font-weight:bold'><font color='#FFFFFF'># Awaiting Run</font></td>
                </tr>
            ";
		}

		/// <summary>
		/// Renders one test set row. A missing run count and blank names become &amp;nbsp;.
		/// </summary>
		private string GetTableOfTestSetsLinkedWithReleaseRow(ViewTestSetStatsByRelease entity)
		{
			string nbrRuns = "&nbsp;";
			if (entity.NbrRuns.HasValue)
			{
				nbrRuns = $"{entity.NbrRuns}";
			}
			return $@"
                <tr>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.TestSetName) ? "&nbsp;" : entity.TestSetName)}</font>
                    </td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'>
                        <font color='black'>{(string.IsNullOrWhiteSpace(entity.ConfigurationName) ? "&nbsp;" : entity.ConfigurationName)}</font>
                    </td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{nbrRuns}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{entity.NbrPassed}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{entity.NbrFailed}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{entity.NbrAwaitingRun}</font></td>
                </tr>
            ";
		}

		/// <summary>
		/// Renders the defects-by-release table. Its total is simply the number of rows.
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

			string entityCurNamePlural = EntityCode.Defect.GetUserFriendlyEntityNameSingular();
			string headerArea1 = GetTableOfBugsLinkedWithReleaseHeader();
			var qacInfo = new StringBuilder();

			// Count is taken from the list itself, so every row counts as one defect regardless of
			// its status.
			int nbrDefects = entities.Count;
			foreach (var entity in entities)
			{
				qacInfo.Append(GetTableOfBugsLinkedWithReleaseRow(entity));
			}

			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    {headerArea1}
                    {qacInfo}
                    <tr bgcolor='#EEECE1'>
                        <td width='30%' valign='top' align='right' style='font-weight:bold'><font color='black'>Total</font></td>
                        <td width='30%'>&nbsp;</td>
                        <td width='30%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{nbrDefects}</font></td>
                    </tr>
                </table>
            ";
		}

		private string GetTableOfBugsLinkedWithReleaseHeader()
		{
			return @"
                <tr>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Folder</font></td>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Title</font></td>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Status</font></td>
                    <td width='30' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Assignee</font></td>
                </tr>
            ";
		}

		/// <summary>
		/// Renders one defect row. Blank folder, title, status or assignee become &amp;nbsp;.
		/// </summary>
		private string GetTableOfBugsLinkedWithReleaseRow(ViewBugStatsByRelease entity)
		{
			return $@"
                <tr>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{(string.IsNullOrWhiteSpace(entity.FolderName) ? "&nbsp;" : entity.FolderName)}</font></td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{(string.IsNullOrWhiteSpace(entity.Title) ? "&nbsp;" : entity.Title)}</font></td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{(string.IsNullOrWhiteSpace(entity.StatusCode) ? "&nbsp;" : entity.StatusCode)}</font></td>
                    <td width='30%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{(string.IsNullOrWhiteSpace(entity.AssignedToName) ? "&nbsp;" : entity.AssignedToName)}</font></td>
                </tr>
            ";
		}

		/// <summary>
		/// Renders the work-hours-by-release table with estimated, actual and variance totals plus
		/// an overall percent variance.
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

			string entityCurNamePlural = "Work Hours";
			string headerArea1 = GetTableOfWorkHoursLinkedWithReleaseHeader();
			var qacInfo = new StringBuilder();

			decimal estTotal = 0;
			decimal actTotal = 0;
			decimal varTotal = 0;

			foreach (var entity in entities)
			{
				qacInfo.Append(GetTableOfWorkHoursLinkedWithReleaseRow(entity));

				// Null estimated hours, actual hours or variance are skipped, so they add nothing
				// to the totals.
				if (entity.EstHrs != null)
				{
					estTotal += entity.EstHrs.Value;
				}
				if (entity.ActHrs != null)
				{
					actTotal += entity.ActHrs.Value;
				}
				if (entity.Variance.HasValue)
				{
					varTotal += entity.Variance.Value;
				}
			}

			string percentVar = "0%";
			string varColor = "black";
			// The overall percent variance is computed only with a positive estimate, in decimal
			// and without rounding. For example, 40 estimated hours with a 10-hour variance gives
			// 25, shown in red. A negative result is green and zero stays black.
			if (estTotal > 0)
			{
				var pctVar = varTotal * 100 / estTotal;
				percentVar = pctVar.ToString();

				if (pctVar > 0)
				{
					varColor = "red";
				}
				else if (pctVar < 0)
				{
					varColor = "green";
				}
			}

			// The total row shows the three sums and the coloured percent variance under the
			// matching columns.
			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    {headerArea1}
                    {qacInfo}
                    <tr bgcolor='#EEECE1'>
                        <td width='20%' valign='top' align='right' style='font-weight:bold'><font color='black'>Total</font></td>
                        <td width='40%'>&nbsp;</td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{estTotal}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{actTotal}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='black'>{varTotal}</font></td>
                        <td width='10%' valign='top' align='right' style='font-weight:bold'><font color='{varColor}'>{percentVar}%</font></td>
                    </tr>
                </table>
           ";
		}

		/// <summary>
		/// The six header columns match the work hours row and total cells.
		/// </summary>
		private string GetTableOfWorkHoursLinkedWithReleaseHeader()
		{
			return @"
                <tr>
                    <td width='20%' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Area</font></td>
                    <td width='40%' bgcolor='#000000' style='font-weight:bold'><font color='#FFFFFF'>Item</font></td>
                    <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>Est Hrs</font></td>
                    <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>Act Hrs</font></td>
                    <td width='10%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>Variance</font></td>
                    <td width='20%' bgcolor='#000000' style='font-weight:bold' align='right'><font color='#FFFFFF'>% Var</font></td>
                </tr>
            ";
		}

		/// <summary>
		/// Renders one work-hours row, coloured by the sign of PctVariance: above zero is red,
		/// below zero is green, zero is black.
		/// </summary>
		private string GetTableOfWorkHoursLinkedWithReleaseRow(ViewWorkHoursStatsByRelease entity)
		{
			string varColor = string.Empty;
			if (entity.PctVariance > 0)
			{
				varColor = "red";
			}
			else if (entity.PctVariance < 0)
			{
				varColor = "green";
			}
			else
			{
				varColor = "black";
			}

			// Null hours and variance become &nbsp;, while PctVariance is always printed with a
			// trailing " %".
			string estHrs = "&nbsp;";
			if (entity.EstHrs.HasValue)
			{
				estHrs = $"{entity.EstHrs}";
			}

			string actHrs = "&nbsp;";
			if (entity.ActHrs.HasValue)
			{
				actHrs = $"{entity.ActHrs}";
			}

			string var = "&nbsp;";
			if (entity.Variance.HasValue)
			{
				var = $"{entity.Variance}";
			}

			return $@"
                <tr>
                    <td width='20%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{(string.IsNullOrWhiteSpace(entity.Area) ? "&nbsp;" : entity.Area)}</font></td>
                    <td width='40%' bgcolor='#FFFFFF' valign='top' align='left'><font color='black'>{(string.IsNullOrWhiteSpace(entity.Item) ? "&nbsp;" : entity.Item)}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{estHrs}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{actHrs}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='black'>{var}</font></td>
                    <td width='10%' bgcolor='#FFFFFF' valign='top' align='right'><font color='{varColor}'>{entity.PctVariance} %</font></td>
                </tr>
            ";
		}

		/// <summary>
		/// Renders the test run item table, then one detail section per item built by
		/// GetSectionOfTableOfTestRunResultsByTestRunItem.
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

			string entityCurNamePlural = EntityCode.TestRunItem.GetUserFriendlyEntityNameSingular();
			var sbQacInfo = new StringBuilder();
			var sbQacInfo2 = new StringBuilder();

			// The section counter starts at 1 and increases once per item in array order,
			// independently of each item's SequenceNumber.
			int seqhd = 1;
			foreach (var item in items)
			{
				// The status text is green for exactly "Passed", red for exactly "Failed" and
				// black for anything else. The comparison is case-sensitive.
				string statuscolor = "black";
				if (item.StatusCode == "Passed")
				{
					statuscolor = "green";
				}
				else if (item.StatusCode == "Failed")
				{
					statuscolor = "red";
				}

				// "<br/>" fills the Date Finished cell until the item has a finish date that is
				// neither null nor MinValue.
				string runDate = "<br/>";
				DateTime? itemFinishedDate = item.DateFinished;

				if (itemFinishedDate != null && itemFinishedDate != DateTime.MinValue)
				{
					runDate = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateFinished.Value);
				}
				string runtime = string.Empty;
				if (!string.IsNullOrWhiteSpace(item.RunTimeFormated))
				{
					runtime = $"{item.RunTimeFormated}";
				}

				// Only a null start date is shown blank. A MinValue start date is still formatted,
				// unlike the finish date above.
				DateTime? dateRunStarted = item.DateStarted;
				string dateRunStartedFormatted = dateRunStarted == null
					? ""
					: _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateStarted.Value);

				sbQacInfo.Append($@"
                    <tr>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>{item.SequenceNumber}</td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>{item.TestId}</td>
                        <td width='30%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>{item.TestName}</td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>{item.IsStoppedOnFail}</td>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='{statuscolor}'>{item.StatusCode}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>{dateRunStartedFormatted}</td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            {runDate}
                        </td>
                        <td width='5%' valign='top' align='right' bgcolor='#FFFFFF'>
                            {runtime}
                        </td>
                    </tr>
                ");

				// The detail sections are collected separately and appended after the summary
				// table, so all summary rows come first.
				sbQacInfo2.Append(GetSectionOfTableOfTestRunResultsByTestRunItem(item, seqhd));
				seqhd++;
			}

			// The item table's eight columns match the cells built in the loop.
			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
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
                    {sbQacInfo}
                </table>
                {sbQacInfo2}
            ";
		}

		/// <summary>
		/// Renders one item's detail section. An item with no step results produces nothing, but
		/// the caller still advances the counter, so the numbering can skip, for example "1." then
		/// "3.".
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

			// The item status picks the colour, using the same case-sensitive mapping as the
			// summary table.
			string statuscolor = "black";
			if (item.StatusCode == "Passed")
			{
				statuscolor = "green";
			}
			else if (item.StatusCode == "Failed")
			{
				statuscolor = "red";
			}

			string sc = string.Empty;
			// The status cell is emitted only when there is a status, so the Run Status row may
			// have just its label cell.
			if (!string.IsNullOrWhiteSpace(item.StatusCode))
			{
				sc = $"<td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><font color='{statuscolor}'>{item.StatusCode}</font></td>";
			}

			// "not started" and "not finished" stand in for a start or finish date that is null or
			// MinValue.
			string ds = "not started<br/>";
			DateTime? dateStarted = item.DateStarted;
			if (dateStarted != null && dateStarted != DateTime.MinValue)
			{
				string dateStartedValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateStarted.Value);
				ds = $"Started:&nbsp;{dateStartedValue}<br/>";
			}

			string df = "not finished<br/>";
			DateTime? dateFinished = item.DateFinished;
			if (dateFinished != null && dateFinished != DateTime.MinValue)
			{
				string dateFinishedValue = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(item.DateFinished.Value);
				df = $"Finished:&nbsp;{dateFinishedValue}<br/>";
			}

			var sbQacInfo2 = new StringBuilder();
			// Every step row uses the item's status colour, not a colour derived from the step's
			// own StatusCode.
			foreach (var r in item.TestRunResults)
			{
				sbQacInfo2.Append($@"
                    <tr>
                        <td width='2%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>&nbsp;{r.Seq}</td>
                        <td width='10%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;{r.Step}</td>
                        <td width='10%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;{r.ExpectedResult}</td>
                        <td width='10%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;{r.ActualResult}</td>
                        <td width='5%' valign='top' align='left' bgcolor='#FFFFFF'>&nbsp;<font color='{statuscolor}'>{r.StatusCode}</font></td>
                    </tr>
                ");
			}

			// The section heading is "{counter}. {test name}". It is followed by the item info
			// table and then a separate table of step results.
			return $@"
                <h3><font color='maroon' face='Arial'>{nbrSection}. {item.TestName}</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Area</b></font></td>
                        <td width='90%' bgcolor='#000000'><font color='#FFFFFF'><b>Value</b></font></td>
                        <td width='90%' bgcolor='#000000'><font color='#FFFFFF'><b>Value</b></font></td>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Folder Name</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'><b>{item.FolderName}</td>
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Title/Description</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <b>Test {item.TestId} {item.TestName}<br/>
                            Description:&nbsp;</b>{item.TestDescription}
                        </td>
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Run Status</b></font> <p>&nbsp;</td>
                        {sc}
                    </tr>
                    <tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'><b>Run Information</b></font></td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <b>{ds}{df}Run Time:&nbsp;{item.RunTimeFormated}</b><br/>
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
                    {sbQacInfo2}
                </table>
            ";
		}

		/// <summary>
		/// Renders the runs made under a test configuration, one row per run, in the order the
		/// repository returned them.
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

			string entityCurNamePlural = EntityCode.TestRun.GetUserFriendlyEntityNameSingular();
			var qacInfo = new StringBuilder();

			foreach (var testRun in testRunList)
			{
				// Failed runs are red, passed runs green and any other status maroon.
				string color = String.Empty;
				if (testRun.StatusCode == "Failed")
				{
					color = "red";
				}
				else if (testRun.StatusCode == "Passed")
				{
					color = "green";
				}
				else
				{
					color = "maroon";
				}

				// Each row shows the start date, creator, release, host, test set and coloured
				// status.
				qacInfo.Append($@"
                    <tr>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateStarted)}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{testRun.CreateUserName}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{testRun.ReleaseName}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{testRun.TestHost}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{testRun.TestSetName}</font></td>
                        <td width='20%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='{color}'>{testRun.StatusCode}</font></td>
                     </tr>
                ");
			}

			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Date Run</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Run By</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Release</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Host</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Test Set</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Status</b></font></td>
                    </tr>
                    {qacInfo}
                </table>
            ";
		}

		/// <summary>
		/// Renders the runs of a test set with their counts, status, start and end, and total run
		/// time.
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

			string entityCurNamePlural = EntityCode.TestRun.GetUserFriendlyEntityNameSingular();
			var qacInfo = new StringBuilder();

			foreach (var testRun in testRunList)
			{
				// The status colour defaults to black, with green for "Passed" and red for
				// "Failed".
				string color = "#000000";
				if (testRun.StatusCode == "Passed")
				{
					color = "green";
				}
				else if (testRun.StatusCode == "Failed")
				{
					color = "red";
				}

				string da = string.Empty;
				// The " - {finish}" part is appended only when DateFinished is set, so an
				// unfinished run shows only its start date and creator.
				if (testRun.DateFinished != DateTime.MinValue)
				{
					da = $" - {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateFinished)}";
				}

				string rt = string.Empty;
				// The run time text is built only when RunTime is positive, and stays blank
				// otherwise.
				if (testRun.RunTime > 0)
				{
					var rt1 = (testRun.RunTime / 3600).ToString();
					string rthours = rt1.Length >= 2 ? rt1.Substring(rt1.Length - 2, 2) : string.Empty;
					var rt2 = (testRun.RunTime / 60 % 60).ToString();
					string rtmin = rt2.Length >= 2 ? rt2.Substring(rt2.Length - 2, 2) : string.Empty;
					var rt3 = (testRun.RunTime % 60).ToString();
					string rtsec = rt3.Length >= 2 ? rt3.Substring(rt3.Length - 2, 2) : string.Empty;
					rt = $"{rthours}:{rtmin}:{rtsec}";
				}

				// Each row shows release, four counts, coloured status, "start - end by creator"
				// and the run time.
				qacInfo.Append($@"
                    <tr>
                        <td width='5%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color='#000000'>{testRun.ReleaseName}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{testRun.NbrPassed}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{testRun.NbrFailed}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{testRun.NbrBlocked}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='#000000'>{testRun.NbrAwaitingRun}</font></td>
                        <td width='5%' nowrap valign='top' align='left' bgcolor='#FFFFFF'><font color={color}>{testRun.StatusCode}</font></td>
                        <td width='60%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='#000000'>{_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateStarted)}{da} by {testRun.CreateUserName}</font>
                        </td>
                        <td width='20%' valign='top' align='right' bgcolor='#FFFFFF'>
                            <font color='#000000'>{rt}</font>
                        </td>
                    </tr>
                ");
			}

			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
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
                    {qacInfo}
                </table>
            ";
		}

		/// <summary>
		/// Renders the tests in a test set in the order given, which GetTestSetItems sorts by Seq.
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

			string entityCurNamePlural = EntityCode.TestSetItem.GetUserFriendlyEntityNameSingular();
			var qacInfo = new StringBuilder();

			foreach (var test in testList)
			{
				// The active and stop-on-fail flags show "Yes" or a blank cell, never "No".
				string active = test.IsActive ? "Yes" : "&nbsp;";
				string onfail = test.IsStoppedOnFail ? "Yes" : "&nbsp;";

				qacInfo.Append($@"
                    <tr>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{test.Seq}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{test.TestId}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{active}</font></td>
                        <td width='5%' nowrap valign='top' align='center' bgcolor='#FFFFFF'><font color='maroon'>{onfail}</font></td>
                        <td width='60%' valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{test.Title}</font></td>
                        <td width='20%' valign='top' align='left' bgcolor='#FFFFFF'><font color='maroon'>{test.StatusCode}</font></td>
                    </tr>
                ");
			}

			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Seq</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Test Id</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Is Active?</b></font></td>
                        <td width='5%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Is Stopped On Fail?</b></font></td>
                        <td width='60%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Title</b></font></td>
                        <td width='20%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Status</b></font></td>
                     </tr>
                    {qacInfo}
                </table>
            ";
		}

		/// <summary>
		/// Renders the test's steps table with sequence, critical flag, step text and expected
		/// result.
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

			string entityCurNamePlural = EntityCode.TestStep.GetUserFriendlyEntityNameSingular();
			var sbQacInfo = new StringBuilder();

			foreach (var testStep in testSteps)
			{
				// IsStoppedOnFail is shown under the "Critical?" heading as "Yes", or left empty.
				string isstoponfail = testStep.IsStoppedOnFail ? "Yes" : string.Empty;

				// The step text comes from GetStep, and both the step and the expected result go
				// through the ampersand rule.
				sbQacInfo.Append($@"
                    <tr>
                        <td width='10%' nowrap valign='top' align='center' bgcolor='#FFFFFF'>
                            <font color='maroon'>{testStep.Seq}</font>
                        </td>
                        <td width = '10%' nowrap valign = 'top' align = 'center' bgcolor = '#FFFFFF'>
                            <font color='maroon'>{isstoponfail}</font>
                        </td>
                        <td width = '40%' valign = 'top' align = 'left' bgcolor = '#FFFFFF'>{ChangeAmpersandToItsName(GetStep(testStep))}</td>
                        <td width = '40%' valign = 'top' align = 'left' bgcolor = '#FFFFFF'>{ChangeAmpersandToItsName(testStep.ExpectedResult)}</td>
                    </tr>
                ");
			}

			return $@"
                <h3><font color='maroon' face='Arial'>{entityCurNamePlural} Details</font></h3>
                <table border='1' width='100%'>
                    <tr>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Step #</b></font></td>
                        <td width='10%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Critical?</b></font></td>
                        <td width='40%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Steps</b></font></td>
                        <td width='40%' bgcolor='#000000' nowrap><font color='#FFFFFF'><b>Expected Results</b></font></td>
                    </tr>
                    {sbQacInfo}
                </table>
            ";
		}

		/// <summary>
		/// Returns the text for a step: a call step, where CallToTestId is above 0, shows "Call
		/// Test" with the called test's title in place of its own text.
		/// </summary>
		private string GetStep(TestStep testStep)
		{
			string s;

			if (testStep.CallToTestId > 0)
			{
				s = $"<b>Call Test</b> {testStep.CallToTestTitle}";
			}
			else
			{
				s = testStep.Steps;
			}

			return s;
		}

		/// <summary>
		/// Returns the Folder Name row, or an empty string when the entity has no folder or the
		/// folder name is blank.
		/// </summary>
		private string GetFolderNameSection(IEntity entity)
		{
			var folderEntity = entity as IHasFolder;
			if (folderEntity == null)
			{
				return string.Empty;
			}

			string folderName = folderEntity.FolderName;
			if (string.IsNullOrWhiteSpace(folderName))
			{
				return string.Empty;
			}

			return $@"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>Folder Name</b></font>
                        </td>
                        <td width ='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            <b>{folderName}</b>
                        </td>
                     </tr>";
		}

		/// <summary>
		/// Same checks as GetFolderNameSection but returns the bare name, which the bulk detail
		/// message uses for the "to Folder:" wording.
		/// </summary>
		private string GetFolderName(IEntity entity)
		{
			var folderEntity = entity as IHasFolder;
			if (folderEntity == null)
			{
				return string.Empty;
			}

			string folderName = folderEntity.FolderName;
			if (string.IsNullOrWhiteSpace(folderName))
			{
				return string.Empty;
			}

			return folderName;
		}

		/// <summary>
		/// Builds the Custom Fields row by matching metadata fields named "Custom{n}" to the
		/// entity's custom value list.
		/// </summary>
		private string GetCustomFieldSection(IEntity entity)
		{
			// Entities without custom values get no row.
			var customSpecificEntity = entity as ICustomSpecificDomainEntity;
			if (customSpecificEntity == null)
			{
				return string.Empty;
			}

			// An entity that is not project-specific uses project 0 when fetching metadata.
			int projId = 0;
			var projSpecificEntity = entity as IProjectSpecificDomainEntity;
			if (projSpecificEntity != null)
			{
				projId = projSpecificEntity.ProjectId;
			}

			var entityCode = entity.GetEntityCode();

			// List metadata is fetched by list type, so the same missing-type guard as GetBody
			// applies here.
			if (entityCode == EntityCode.List && string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
			{
				throw new ArgumentException("ListTypeCode is missing in the request context.");
			}

			// Only metadata whose name starts with "Custom" is kept, and ToList fixes the set
			// before the emptiness check.
			var customFieldMetadata =
				(entityCode == EntityCode.List
					? _metadataManager.GetProjectFieldsForList(projId, _requestContext.ListTypeCode)
					: _metadataManager.GetProjectFields(entityCode, projId))
				.Where(x => x.Name.StartsWith("Custom")).ToList();

			// With no custom metadata the whole row is left out instead of leaving an empty cell.
			if (!customFieldMetadata.Any())
			{
				return string.Empty;
			}

			var sbCustomContent = new StringBuilder();
			foreach (var metadata in customFieldMetadata)
			{
				int indexOfCustomValue;
				// The first six characters are "Custom", so "Custom3" gives 3 and reads
				// CustomValues element 2, which is 1-based to 0-based. Names with a non-numeric
				// tail are skipped. A number beyond the value count makes ElementAt throw
				// ArgumentOutOfRangeException.
				if (int.TryParse(metadata.Name.Substring(6), out indexOfCustomValue))
				{
					string customValue = ChangeAmpersandToItsName(customSpecificEntity.CustomValues.ElementAt(indexOfCustomValue - 1));

					sbCustomContent.Append($@"
                            <b>{metadata.Caption}:&nbsp;</b>{customValue}<br>
                    ");
				}
			}

			// All caption/value lines share the one value cell of the row.
			return $@"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>Custom Fields</b></font>
                        </td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            {sbCustomContent}
                        </td>
                      </tr>";
		}

		/// <summary>
		/// Caches the custom-field row under the "-CustField" key. The row holds no dates, so one
		/// copy serves every recipient.
		/// </summary>
		private string GetCustomFieldSection(IEntity entity, string cacheKey)
		{
			string text;
			if (sectionsCache.ContainsKey(cacheKey))
			{
				text = sectionsCache[cacheKey];
			}
			else
			{
				text = this.GetCustomFieldSection(entity);
				sectionsCache.Add(cacheKey, text);
			}
			return text;
		}

		/// <summary>
		/// Builds the File Attachments row from at most maxRecCount attachments, 100 by default.
		/// </summary>
		private string GetFileSection(EntityCode entityCode, int entityId, int maxRecCount = 100)
		{
			var filterEntityCode = entityCode.ToString();
			if (entityCode == EntityCode.List)
			{
				if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
				{
					throw new ArgumentException("ListTypeCode is missing in the request context.");
				}

				// Lists are stored under "List-{ListTypeCode}", so a list's files are filtered by
				// both the entity code and the list type.
				filterEntityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";
			}

			var fkId = entityId;
			List<FileAttachment> fileEntities;

			// The results are cached by filter code and id, for example "Defect-42", so later
			// recipients reuse the list but format its dates themselves.
			if (filesCache.ContainsKey($"{filterEntityCode}-{fkId}"))
			{
				fileEntities = filesCache[$"{filterEntityCode}-{fkId}"];
			}
			else
			{
				// The attachments are sorted by DateCreated and the query is capped by the paging
				// argument built from 0 and maxRecCount.
				var sorting = _sortingParamsFactory.CreateSortingParams<FileAttachment>(x => x.DateCreated);
				var paging = _pagingParamsFactory.CreatePagingParam(0, maxRecCount);
				fileEntities = _attachmentManager.GetCollection(fa => fa.EntityCode == filterEntityCode && fa.FKId == fkId, paging, sorting).ToList();
				filesCache.Add($"{filterEntityCode}-{fkId}", fileEntities);
			}

			if (!fileEntities.Any())
			{
				return string.Empty;
			}

			string lastRecordsSubtitle = string.Empty;
			// Getting exactly maxRecCount rows is treated as a capped list, so the label gains
			// "(Last 100)" with the default.
			if (fileEntities.Count() == maxRecCount)
			{
				lastRecordsSubtitle = $"(Last {maxRecCount})";
			}

			var sbFilesContent = new StringBuilder();
			foreach (var entity in fileEntities)
			{
				// Each file is shown as "user - created date" in bold, then "title - file name".
				sbFilesContent.Append($"<b>{entity.UserName} - {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(entity.DateCreated)}</b><br>{entity.Title} - {entity.FileName}<br>");
			}

			return $@"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>File Attachments {lastRecordsSubtitle}</b></font>
                        </td>            
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>               
                            {sbFilesContent}  
                        </td>       
                      </tr>";
		}

		/// <summary>
		/// Builds the red deleted-record banner with the current time, formatted in the recipient's
		/// zone, and the user name from the request context.
		/// </summary>
		private string GetNoteForDeletedRecord()
		{
			var dateTime = DateTime.Now;
			var userName = _requestContext.UserName;

			return $@"<h3><b>
               <font color='red'>This record was deleted on {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(dateTime)} by {userName}</b></h3><br></font>";
		}

		/// <summary>
		/// Builds the Notes row with the same filtering, caching and "(Last N)" rule as the file
		/// section, with a default cap of 20.
		/// </summary>
		private string GetNotesSection(EntityCode entityCode, int entityId, int maxRecCount = 20)
		{
			var filterEntityCode = entityCode.ToString();

			if (entityCode == EntityCode.List)
			{
				if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
				{
					throw new ArgumentException("ListTypeCode is missing in the request context.");
				}

				filterEntityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";
			}
			var fkId = entityId;
			List<Note> noteEntities;

			if (notesCache.ContainsKey($"{filterEntityCode}-{fkId}"))
			{
				noteEntities = notesCache[$"{filterEntityCode}-{fkId}"];
			}
			else
			{
				var sorting = _sortingParamsFactory.CreateSortingParams<Note>(x => x.DateCreated);
				var paging = _pagingParamsFactory.CreatePagingParam(0, maxRecCount);
				// The notes are fetched once per filter code and id, sorted by DateCreated, and
				// capped by the paging argument.
				noteEntities = _notesManager.GetCollection(fa => fa.EntityCode == filterEntityCode && fa.FKId == fkId, paging, sorting).ToList();
				notesCache.Add($"{filterEntityCode}-{fkId}", noteEntities);
			}

			if (!noteEntities.Any())
			{
				return string.Empty;
			}

			string lastRecordsSubtitle = string.Empty;
			if (noteEntities.Count() == maxRecCount)
			{
				lastRecordsSubtitle = $"(Last {maxRecCount})";
			}

			var sbFilesContent = new StringBuilder();
			foreach (var entity in noteEntities)
			{
				// The note text goes through the ampersand rule, while the user name and date are
				// inserted as they are.
				sbFilesContent.Append($"<b>{entity.UserName} - {_dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(entity.DateCreated)}</b><br>{ChangeAmpersandToItsName(entity.Description)}<br>");
			}

			return $@"<tr>
                        <td width='10%' nowrap valign='top' align='left' bgcolor='#FFFFFF'>
                            <font color='maroon'><b>Notes {lastRecordsSubtitle}</b></font>
                        </td>
                        <td width='90%' valign='top' align='left' bgcolor='#FFFFFF'>
                            {sbFilesContent}
                        </td>
                     </tr>";
		}

		/// <summary>
		/// Builds the History of Changes table from at most maxRecCount audit rows, 20 by default,
		/// cached by filter code and id.
		/// </summary>
		private string GetHistorySection(EntityCode entityCode, int entityId, int maxRecCount = 20)
		{
			var filterEntityCode = entityCode.ToString();

			if (entityCode == EntityCode.List)
			{
				if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
				{
					throw new ArgumentException("ListTypeCode is missing in the request context.");
				}

				filterEntityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";
			}

			var fkId = entityId;
			List<Audit> notesEntities;

			if (auditsCache.ContainsKey($"{filterEntityCode}-{fkId}"))
			{
				notesEntities = auditsCache[$"{filterEntityCode}-{fkId}"];
			}
			else
			{
				var sorting = _sortingParamsFactory.CreateSortingParams<Audit>(x => x.DateCreated);
				var paging = _pagingParamsFactory.CreatePagingParam(0, maxRecCount);
				// The audit rows are sorted by DateCreated, capped by paging, and cached like
				// notes and files.
				notesEntities = _auditManager.GetCollection(fa => fa.EntityCode == filterEntityCode && fa.FKId == fkId, paging, sorting).ToList();
				auditsCache.Add($"{filterEntityCode}-{fkId}", notesEntities);
			}

			if (!notesEntities.Any())
			{
				return string.Empty;
			}

			var sb = new StringBuilder();
			// The first row's "date_userId" key is remembered, and every row with the same
			// formatted date and updater is red while the rest are black. For example, keys
			// "d1_5", "d1_5" and "d2_7" come out red, red, black. The dates are compared as
			// formatted strings.
			string dateUpdateIndex = string.Empty;

			foreach (var audit in notesEntities)
			{
				string dateCreated = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(audit.DateCreated);
				string currentColorIndex = $"{dateCreated}_{audit.UpdateUserId}";

				string colorfont;
				if (string.IsNullOrEmpty(dateUpdateIndex))
				{
					colorfont = "#ff0000";
					dateUpdateIndex = currentColorIndex;
				}
				else
				{
					if (dateUpdateIndex == currentColorIndex)
					{
						colorfont = "#ff0000";
					}
					else
					{
						colorfont = "#000000";
					}
				}

				sb.Append($@"
                    <tr>
                        <td bgColor='#ffffff' vAlign='top' nowrap width='9%'>
                            <font color='{colorfont}'><span class='size-1'>{dateCreated}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{colorfont}'><span class='size-1'>{audit.Title}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{colorfont}'><span class='size-1'>{ChangeAmpersandToItsName(audit.OldValue)}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{colorfont}'><span class='size-1'>{ChangeAmpersandToItsName(audit.NewValue)}</span></font>
                        </td>
                        <td bgColor='#ffffff' vAlign='top' width='23%'>
                            <font color='{colorfont}'><span class='size-1'>{audit.UserName}</span></font>
                        </td>
                    </tr>
                ");
			}

			// The introduction always states maxRecCount as the number of changes, whatever number
			// of rows was actually found.
			return $@"<h3><font color ='maroon' face='Arial'>History of Changes</font></h3>
                    Here are the last {maxRecCount} changes for this record, to see all changes you can use the <b>Take Me There</b>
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
                        {sb}  
                    </table>";
		}

		/// <summary>
		/// Static banner HTML shared by the single-entity and bulk pages.
		/// </summary>
		private static string GetPageHeader()
		{
			return @"
                <table bgcolor=black border=0 width='100%'>
                    <tr>
                        <td bgcolor='#4D4D4D'>
                            <h1><font color='#FFFFFF'><b>QAComplete</b></font></h1>
                        </td>
                    </tr>
                </table>
                <br>
            ";
		}

		/// <summary>
		/// Builds the Quick Update box linking to the entity through the link generator.
		/// </summary>
		private string GetQuickUpdateLink<TEntity>(TEntity entity)
			where TEntity : class, IEntity, IIdentifiableEntity<int>
		{
			string link = _linkGenerator.GetEntityLink(entity);

			string str = $@"
                <table cellspacing='0' cellpadding='0' border='0' bgcolor='FFFFCC' style='border: 1px solid #D8D8D8;'>
                    <tr bgcolor='008000'>
                        <td>&nbsp;&nbsp;</td>
                        <td><font color='white' size='+1'><b>Quick Update</b></font></td>
                    </tr>
                    <tr>
                        <td></td>
                        <td>
                            <a href='{link}'><h4>Take Me There >>></a></h4>
                        </td>
                    </tr>
                </table>
            ";
			return str;
		}

		/// <summary>
		/// Caches the Quick Update box per entity under the "-quickLink" key.
		/// </summary>
		private string GetQuickUpdateLink<TEntity>(TEntity entity, string cacheKey)
			where TEntity : class, IEntity, IIdentifiableEntity<int>
		{
			string text;
			if (sectionsCache.ContainsKey(cacheKey))
			{
				text = sectionsCache[cacheKey];
			}
			else
			{
				text = this.GetQuickUpdateLink(entity);
				sectionsCache.Add(cacheKey, text);
			}
			return text;
		}

		/// <summary>
		/// Caches the login URL per cache key, so the link generator is asked once per entity or
		/// bulk type.
		/// </summary>
		private string GetQaCompleteLink(string cacheKey)
		{
			string text;
			if (sectionsCache.ContainsKey(cacheKey))
			{
				text = sectionsCache[cacheKey];
			}
			else
			{
				text = _linkGenerator.GetLoginUrl();
				sectionsCache.Add(cacheKey, text);
			}
			return text;
		}

		/// <summary>
		/// Fetches the runs of one test set within one project, cached by the caller's key.
		/// </summary>
		private List<TestRun> GetTestRunsForTestSet(int testSetId, int projId, string cacheKey)
		{
			List<TestRun> result;

			if (testRunsForTestSetCache.ContainsKey(cacheKey))
			{
				result = testRunsForTestSetCache[cacheKey];
			}
			else
			{
				var testRunList = _testRunsRepository.GetCollection(x => x.TestSetId == testSetId && x.ProjectId == projId).ToList();
				testRunsForTestSetCache.Add(cacheKey, testRunList);
				result = testRunList;
			}
			return result;
		}

		/// <summary>
		/// Fetches a test set's items sorted by Seq, cached by the caller's key, so the tests table
		/// appears in sequence order.
		/// </summary>
		private List<TestSetItem> GetTestSetItems(int testSetId, string cacheKey)
		{
			List<TestSetItem> result;
			if (testSetItemsCache.ContainsKey(cacheKey))
			{
				result = testSetItemsCache[cacheKey];
			}
			else
			{
				var testSetItems = _testSetItemRepository.GetCollection(x => x.TestSetId == testSetId).OrderBy(x => x.Seq).ToList();
				testSetItemsCache.Add(cacheKey, testSetItems);
				result = testSetItems;
			}
			return result;
		}

		/// <summary>
		/// Fetches the runs of one test configuration within one project, cached by the caller's
		/// key.
		/// </summary>
		private List<TestRun> GetTestRunsForTestConfig(int testConfigId, int projId, string cacheKey)
		{
			List<TestRun> result;
			if (testRunsForTestConfigCache.ContainsKey(cacheKey))
			{
				result = testRunsForTestConfigCache[cacheKey];
			}
			else
			{
				var testRuns = _testRunsRepository.GetCollection(x => x.TestConfigId == testConfigId && x.ProjectId == projId).ToList();
				testRunsForTestConfigCache.Add(cacheKey, testRuns);
				result = testRuns;
			}
			return result;
		}

		/// <summary>
		/// Reads the time zone code for whatever user id the context holds, which GetBody sets to
		/// the recipient before the call.
		/// </summary>
		private string GetUserTimeZoneCode()
		{
			int userId = _requestContext.UserId;

			if (userTimeZoneCodeCache.ContainsKey(userId))
			{
				return userTimeZoneCodeCache[userId];
			}

			var personEntity = _personManager.Get(userId);
			// Only a found person is cached. An unknown id returns an empty string and is looked
			// up again on the next call.
			if (personEntity != null)
			{
				userTimeZoneCodeCache.Add(userId, personEntity.TimeZoneCode);
				return personEntity.TimeZoneCode;
			}

			return string.Empty;
		}

		/// <summary>
		/// The helper is called with no user argument while the context user id is the recipient.
		/// The result is cached under that id.
		/// </summary>
		private double GetUserTimeZoneCodeOffset()
		{
			int userId = _requestContext.UserId;

			if (userTimeZoneCodeOffsetCache.ContainsKey(userId))
			{
				return userTimeZoneCodeOffsetCache[userId];
			}

			double tzCodeOffset = _dateTimeFormattedHelper.GetTzCodeOffset();
			userTimeZoneCodeOffsetCache.Add(userId, tzCodeOffset);

			return tzCodeOffset;
		}

		/// <summary>
		/// Same pattern for the date format: one helper call per distinct user id on this instance.
		/// </summary>
		private string GetUserDateFormat()
		{
			int userId = _requestContext.UserId;

			if (userDateFormatCache.ContainsKey(userId))
			{
				return userDateFormatCache[userId];
			}

			string dateFormat = _dateTimeFormattedHelper.GetDateFormat();
			userDateFormatCache.Add(userId, dateFormat);

			return dateFormat;
		}

		/// <summary>
		/// Returns fieldValue with the substring "&amp;" in place of the character "&" dependeding if the Item needs to change (Rich Text Editor)
		/// </summary>
		/// <param name="fieldValue"> The content value to be translated</param>
		/// <returns>The string with the replaced values (if the item needed to change, otherwise return the same value)</returns>
		private string ChangeAmpersandToItsName(string fieldValue)
		{
			// When the rich text editor is on, text is returned unchanged, so it is rendered as
			// HTML.
			if (!needChangeAmpersand)
			{
				return fieldValue;
			}

			// Null, empty or whitespace values are returned as they are, without escaping.
			if (string.IsNullOrWhiteSpace(fieldValue))
			{
				return fieldValue;
			}

			// Every "&" is replaced, for example "A & B" becomes "A &amp; B".
			return fieldValue.Replace("&", "&amp;");
		}

		/// <summary>
		/// Builds one row per entity for the bulk table, holding the id, title and last updater.
		/// </summary>
		private string GetFastEditTableContent(IEnumerable<IEntity> entities, EntityCode entityCode)
		{
			string tableContent = string.Empty;
			int id = 0;
			string title = string.Empty;
			string userName = string.Empty;

			List<ViewTitleForList> viewTitleForListCollection = null;

			// For lists, the titles are read from a title view in one batch query over the
			// distinct ids, not one query per list.
			if (entityCode == EntityCode.List)
			{
				int[] listsIds = entities.Cast<List>().Select(x => x.Id).Distinct().ToArray();

				viewTitleForListCollection = _listManagerEntityManager.GetTitleForListCollection(x => listsIds.Contains(x.Id));
			}

			// The id, title and user name variables are reassigned in each matching branch. An
			// entity code not covered by the chain keeps the initial 0 and empty strings for every
			// row.
			foreach (var entity in entities)
			{
				if (entityCode == EntityCode.Defect)
				{
					var defect = entity as Defect;
					id = defect.Id;
					title = defect.Title;
					userName = defect.UserName;
				}
				else if (entityCode == EntityCode.Requirement)
				{
					var req = entity as Requirement;
					id = req.Id;
					title = req.Title;
					userName = req.UserName;
				}
				else if (entityCode == EntityCode.Release)
				{
					var rls = entity as Release;
					id = rls.Id;
					title = rls.Title;
					userName = rls.UserName;
				}
				else if (entityCode == EntityCode.Test)
				{
					var tst = entity as Test;
					id = tst.Id;
					title = tst.Title;
					userName = tst.UserName;
				}
				else if (entityCode == EntityCode.TestSet)
				{
					var tstSet = entity as TestSet;
					id = tstSet.Id;
					title = tstSet.Title;
					userName = tstSet.UserName;
				}
				else if (entityCode == EntityCode.TestConfiguration)
				{
					var tstConf = entity as TestConfiguration;
					id = tstConf.Id;
					title = tstConf.Title;
					userName = tstConf.UserName;
				}
				else if (entityCode == EntityCode.List)
				{
					var list = entity as List;
					id = list.Id;
					// A list whose id is missing from the title view gets a null title, which
					// prints as an empty cell.
					title = viewTitleForListCollection?.FirstOrDefault(x => x.Id == list.Id)?.Title;
					userName = list.UserName;
				}

				// Rows are appended in input order by string concatenation.
				tableContent += $@"
                <tr>
                    <td bgColor = ""#ffffff"" vAlign=""top"" nowrap>
                        <font color=""#000000""><span class=""size-1"">{id}</span></font>
                    </td>
                    <td bgColor = ""#ffffff"" vAlign=""top"" nowrap>
                        <font color=""#000000""><span class=""size-1"">{title}</span></font>
                    </td>
                    <td bgColor = ""#ffffff"" vAlign=""top"" nowrap>
                        <font color=""#000000""><span class=""size-1"">{userName}</span></font>
                    </td>
                </ tr>
                ";
			}
			return tableContent;
		}

		/// <summary>
		/// Builds the sentence above the bulk table from the action's past-tense text plus a
		/// location phrase that depends on the action.
		/// </summary>
		private string GetDetailMessage(string folderName)
		{
			// The project name comes from the request context's project, not from the entities.
			string projName = this.GetProjectName(_requestContext.ProjId);
			string detailMessage = $"The following items were {_requestContext.BulkAction.ToStringInPastTense()}";

			// DeleteEntities - say the items were deleted from the project
			if (_requestContext.BulkAction == BulkAction.DeleteEntities)
			{
				// Deletes add "from {project}". Plain copies and moves add "in {project}". Copies
				// and moves to another project add "to Project: {project}".
				detailMessage += $" from {projName}";
			}
			// CopyEntities and MoveEntities - also need to say in (somewhere)
			else if (_requestContext.BulkAction == BulkAction.CopyEntities ||
				_requestContext.BulkAction == BulkAction.MoveEntities)
			{
				detailMessage += $" in {projName}";
			}
			// CopyToProjectEntities and MoveToProjectEntities - also need to say the project
			else if (_requestContext.BulkAction == BulkAction.CopyToProjectEntities ||
				_requestContext.BulkAction == BulkAction.MoveToProjectEntities)
			{
				detailMessage += $" to Project: {projName}";
			}
			// CopyToFolderEntities and MoveToFolderEntities - also need to say the Folder
			else if (_requestContext.BulkAction == BulkAction.CopyToFolderEntities ||
				_requestContext.BulkAction == BulkAction.MoveToFolderEntities)
			{
				// Copies and moves to a folder name only the folder, which is taken from the first
				// entity by the caller. The project-and-folder variants add "to Project:
				// {project}, Folder: {folder}". Any other action keeps only the past-tense text.
				detailMessage += $" to Folder: {folderName}";
			}
			// CopyToProjectFolderEntities and MoveToProjectFolderEntities - also need to say the Project and the Folder
			else if (_requestContext.BulkAction == BulkAction.CopyToProjectFolderEntities ||
				_requestContext.BulkAction == BulkAction.MoveToProjectFolderEntities)
			{
				detailMessage += $" to Project: {projName}, Folder: {folderName}";
			}

			return detailMessage;
		}
	}
}
