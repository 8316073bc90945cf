/*
 * Handles REST requests for test runs on top of the generic CommonRestService. It creates a run
 * with optional parameter values, deletes a run and then sends a delete notification, returns the
 * fixed column layout for run configurations, and records a defect against a failed run. The
 * defect handler links the defect to the test and/or test set the run came from, then adds an HTML
 * note to the defect summarising the run. Both private helpers temporarily rewrite FKId and
 * EntityCode on the shared request context around their manager calls, and restore the previous
 * values in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Domain.TestParams;
using ServiceStack.Text;
using ServiceStack.ServiceInterface;
using CommonServiceLocator;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.TestRun;
using ralbeRio.Service.Entity.UI.Config;

using ZALNETIA.Core.Contracts.Business;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Empty request types that close the combo-for-linking, sync-items and combobox type
    /// parameters of CommonRestService for TestRun. They add no members of their own.
    /// </summary>
    public class NoComboForLinkingTestRunRequest : NoComboForLinkingRequest<TestRun> { }
    public class NoSyncItemsTestRunRequest : NoSyncItemsRequest<TestRun> { }
    public class NoComboboxTestRunRequest : NoComboboxRequest<TestRun> { }

    /// <summary>
    /// ServiceStack attribute that lets a request choose the view template used to render the
    /// response.
    /// </summary>
    [ClientCanSwapTemplates]
    public class TestRunService : CommonRestService<TestRun, ITestRunManager, TestRunResponseSingle,
        TestRunGetByIdRequest, TestRunGetAllRequest, TestRunDeleteRequest, TestRunPatchRequest, TestRunPostRequest,
        NoComboForLinkingTestRunRequest, NoSyncItemsTestRunRequest, NoComboboxTestRunRequest, TestRunDragAll>
    {

        /// <summary>
        /// Collaborators kept for this class's own handlers. Most of them are also passed to the
        /// base constructor, so _manager and _mapper refer to the same instances the base receives.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILinkedItemManager _linkedItemManager;
        private readonly INotesManager _notesManager;
        private readonly ITestManager _testManager;
        private readonly ITestSetManager _testSetManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IDefectManager _defectManager;
        private readonly ZALNETIA.Core.Contracts.Manager.Helpers.IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly ILinkGenerator _linkGenerator;
        private readonly IDtoMapper _mapper;
        private readonly ITestRunManager _manager;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly INotificationSender _notificationSender;


        public TestRunService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            INotificationSender notificationSender,
            ITestRunManager manager,
            IDtoMapper mapper,
            IUnicodeHelper unicodeHelper,
            IHtmlConverterHelper htmlConverterHelper,
            IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager,
            IPagingParamsFactory pagingParamsFactory,
            ISortingParamsFactory sortingParamsFactory,
            IFilterManager filterManager,
            IFolderManager folderManager,
            IReleaseManager releaseManager,
            IMetadataManager metadataManager,
            ISyncItemManager syncItemManager,
            IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IFieldsParamsFactory fieldsParamsFactory,
            IIntegrationManager integrationManager,
            INotesManager notesManager,
            ITestManager testManager,
            ITestSetManager testSetManager,
            ITestRunItemManager testRunItemManager,
            IDefectManager defectManager,
            ZALNETIA.Core.Contracts.Manager.Helpers.IDateTimeFormattedHelper dateTimeFormattedHelper,
            ILinkGenerator linkGenerator) :
            base(securityByRequestProvider,
            requestContext,
            notificationSendContext,
            manager,
            mapper,
            unicodeHelper,
            htmlConverterHelper,
            serviceHelpers,
            preferenceManager,
            pagingParamsFactory,
            sortingParamsFactory,
            filterManager,
            folderManager,
            releaseManager,
            metadataManager,
            syncItemManager,
            expressionParser,
            linkedItemManager,
            qacServiceCache,
            cachingContext,
            fieldsParamsFactory,
            integrationManager)
        {
            _requestContext = requestContext;
            _unicodeHelper = unicodeHelper;
            _preferenceManager = preferenceManager;
            _linkedItemManager = linkedItemManager;
            _notesManager = notesManager;
            _testManager = testManager;
            _testSetManager = testSetManager;
            _testRunItemManager = testRunItemManager;
            _defectManager = defectManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _linkGenerator = linkGenerator;
            _mapper = mapper;
            _manager = manager;
            _notificationSendContext = notificationSendContext;
            _notificationSender = notificationSender;
        }

        #region Public Methods
        public TestRunResponseSingle Post(TestRunPostRequest request)
        {
            // Creates the run through the manager's CreateRun and returns the saved run, mapped
            // and decoded, rather than echoing the request.
            return this.ExecuteRequest(request, (r) =>
            {
                // Parameters are mapped to TestParameterValue only when at least one is present. A
                // null or empty array produces null, not an empty list.
                var parameterValues = r.Parameters?.Any() == true ? _mapper.Map<TestRunParameter[], TestParameterValue[]>(r.Parameters)?.ToList() : null;
                // A missing TestSetId is sent as 0. The remaining request values are passed
                // through unchanged.
                var savedValue = _manager.CreateRun(r.TestId, r.TestSetId ?? 0, r.TestConfigId, r.ReleaseId, r.RunByHostId,
                    r.ScheduleId, r.RunningSince, false, r.IsSequential, parameterValues);
                var response = _mapper.MapToResponse<TestRunResponseSingle, TestRun>(savedValue);
                _unicodeHelper.Decode(response);

                return response;
            });

        }

        public new void Delete(TestRunDeleteRequest request)
        {
            // Id and ProjectId are read before the base delete runs. The notification is sent only
            // after base.Delete returns, so a delete that throws sends nothing. Each notification
            // gets a fresh Guid and carries the sender token from the notification context.
            int testRunId = request.Id;
            int projId = request.ProjectId;

            base.Delete(request);
            _notificationSender.SendNotification(projId, EntityCode.TestRun.ToString(), testRunId, "Delete", _notificationSendContext.SenderToken, System.Guid.NewGuid(), false);
        }

        public TestRunConfigResponse Get(TestRunConfigGetRequest request)
        {
            return this.ExecuteRequest(request, (r) =>
            {
                // Whether a configuration is required is read per department, using DeptId from
                // the request context. The eight columns below are fixed and are rebuilt on every
                // call.
                var configRequired = _preferenceManager.GetTestRunConfigurationRequired(_requestContext.DeptId);
                var configFields = new List<ListingConfigColumn>()
                {
                   new ListingConfigColumn() { Caption = "Params", Name = "Action", Type = FieldTypes.Param.ToString(), Width = 100 },
                   new ListingConfigColumn() { Caption = "Configuration", Name = "Configuration", Type = FieldTypes.String.ToString(), Width = 100 },
                    new ListingConfigColumn() { Caption = "Description", Name = "Description", Type = FieldTypes.Text.ToString(), Width = 500 },
                   new ListingConfigColumn() { Caption = "Last Run Date", Name = "LastRunDate", Type = FieldTypes.DateTime.ToString(), Width = 200 },
                   new ListingConfigColumn() { Caption = "Last Run By", Name = "LastRunByName", Type = FieldTypes.String.ToString(), Width = 200 },
                    new ListingConfigColumn() { Caption = "Operating System", Name = "OperatingSystem", Type = FieldTypes.String.ToString(), Width = 200 },
              new ListingConfigColumn() { Caption = "Browser", Name = "Browser", Type = FieldTypes.String.ToString(), Width = 200 },
               new ListingConfigColumn() { Caption = "Resolution", Name = "Resolution", Type = FieldTypes.String.ToString(), Width = 100 }
                };

                // result setting - ConfigurationRequired & ConfigurationFields
                return new TestRunConfigResponse { ConfigurationRequired = configRequired, ConfigurationFields = configFields };
            });
        }

        public void Post(TestRunUpdateDefectPostRequest request)
        {
            // Links the defect given by BugId to what the run covered and adds a note to the
            // defect. With TestRunItemId 5 on a run from test set 9, the item's test and set 9 are
            // both linked, and the note describes the test and its steps. With no item id on the
            // same run, only set 9 is linked and the note describes the set. A run with no test
            // set and no item id gets nothing linked or noted.
            this.ExecuteRequest(request, (r) =>
            {
                var testRunId = r.Id;
                var bugId = r.BugId;
                // A null item id becomes 0, which skips the item branch below.
                var testRunItemId = r.TestRunItemId ?? 0;

                var testRun = this._manager.Get(testRunId);
                var bug = _defectManager.Get(bugId);

                if (testRunItemId > 0)
                {
                    // The item must belong to this run as well as match its id. An id from another
                    // run is treated as not found and raises the exception below.
                    var testRunItem = _testRunItemManager.GetCollection(x => x.TestRunId == testRunId && x.Id == testRunItemId).FirstOrDefault();

                    if (testRunItem == null)
                    {
                        throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", ZALNETIA.Common.Constants.EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestRunItem), testRunItemId));
                    }

                    // Step results are loaded before the note is built, because the test note
                    // lists every step.
                    var testRunResults = _testRunItemManager.GetTestRunResults(testRunItem.Id).ToList();

                    LinkFailedRunToDefect(testRunItem.TestId, EntityCode.Test, bug.Id);
                    AddFailedRunNoteToDefect(testRunItem.TestId, EntityCode.Test, bug.Id, testRun, testRunItem, testRunResults);
                }

                if (testRun.TestSetId > 0)
                {
                    LinkFailedRunToDefect(testRun.TestSetId, EntityCode.TestSet, bug.Id);

                    // The set note is added only when no item was given, so each call adds at most
                    // one note.
                    if (testRunItemId <= 0)
                    {
                        AddFailedRunNoteToDefect(testRun.TestSetId, EntityCode.TestSet, bug.Id, testRun, null, null);
                    }
                }
            });
        }

       
        /// <summary>
        /// Hides the base get-all and delegates straight to it, so the behaviour is the same as the
        /// base.
        /// </summary>
        public new object Get(TestRunGetAllRequest request)
        {
            return base.Get(request);
        }
        #endregion

        /// <summary>
        /// Builds an HTML note and adds it to the defect. For a test set, the note links to the set
        /// and shows the run's status and start. Otherwise it links to the test, shows the item's
        /// status and start, and adds one line per step result. In the test branch, testRunItem and
        /// testRunResults must not be null. Titles and step text are HTML-encoded before insertion.
        /// </summary>
        private void AddFailedRunNoteToDefect(int linkFkId, EntityCode linkEntityCode, int bugId, TestRun testRun, TestRunItem testRunItem, List<TestRunResult> testRunResults)
        {
            var testRunNote = new Note();
            // The note's own FKId and EntityCode point at the defect, so the note is stored
            // against the defect rather than against the run.
            testRunNote.FKId = bugId;
            testRunNote.EntityCode = EntityCode.Defect.ToString();
            var testRunUrl = _linkGenerator.GetEntityLink<TestRun>(testRun);

            if (linkEntityCode == EntityCode.TestSet)
            {
                var testSet = _testSetManager.Get(linkFkId);
                var testStartedOn = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRun.DateStarted, true);
                var testSetUrl = _linkGenerator.GetEntityLink<TestSet>(testSet);

                testRunNote.Description = string.Format("<b>Test Set:</b> <a href=\"{0}\">{1}</a>", testSetUrl, HttpUtility.HtmlEncode(testSet.Title)) +
                    string.Format("<br><b>Status:</b> {0}", testRun.StatusCode) +
                    string.Format("<br><b>Started on:</b> <a href=\"{0}\">{1}</a>", testRunUrl, testStartedOn);
            }
            else
            {
                var test = _testManager.Get(linkFkId);
                // An item with no start date shows the current time instead.
                var testStartedOn = _dateTimeFormattedHelper.GetFormattedValueForDateTimeProp(testRunItem.DateStarted ?? DateTime.Now, true);
                var testUrl = _linkGenerator.GetEntityLink<ZALNETIA.Common.Domain.Test>(test);
                var noteDescription = new StringBuilder(string.Format("<b>Test:</b> <a href=\"{0}\">{1}</a>", testUrl, HttpUtility.HtmlEncode(test.Title)) +
                   string.Format("<br><b>Status:</b> {0}", testRunItem.StatusCode) +
                   string.Format("<br><b>Started on:</b> <a href=\"{0}\">{1}</a>", testRunUrl, testStartedOn) +
                    "<br><b>Test Steps:</b>");

                foreach (var testRunResult in testRunResults)
                {
                    noteDescription.Append(string.Format("<br>Step #{0} {1}: <b>{2}</b>", testRunResult.Seq, HttpUtility.HtmlEncode(testRunResult.Step), testRunResult.StatusCode));
                }

                testRunNote.Description = noteDescription.ToString();
            }

            // These locals hold the context's FKId and EntityCode despite their names. The context
            // is switched to the defect only for the Add and restored in finally even if the Add
            // throws, so later code in the same request sees the previous values.
            var originalProjectId = _requestContext.FKId;
            var originalEntityCode = _requestContext.EntityCode;

            _requestContext.FKId = bugId;
            _requestContext.EntityCode = EntityCode.Defect;

            try
            {
                _notesManager.Add(testRunNote);
            }
            finally
            {
                _requestContext.FKId = originalProjectId;
                _requestContext.EntityCode = originalEntityCode;
            }
        }


        /// <summary>
        /// Adds a LinkedItem from the test or test set (linkFkId, linkEntityCode) to the defect,
        /// unless a link with exactly those four values already exists. Calling it twice for the
        /// same pair therefore adds no duplicate.
        /// </summary>
        private void LinkFailedRunToDefect(int linkFkId, EntityCode linkEntityCode, int bugId)
        {
            var originalProjectId = _requestContext.FKId;
            var originalEntityCode = _requestContext.EntityCode;

            // The context is switched to the linked entity only for the lookup. It is restored
            // before Add runs, so the Add sees the original context.
            _requestContext.FKId = linkFkId;
            _requestContext.EntityCode = linkEntityCode;
            LinkedItem linkedItem;

            try
            {
                linkedItem = _linkedItemManager
                .GetCollection(x => x.FKId == linkFkId && x.EntityCode == linkEntityCode.ToString() && x.LinkedEntityCode == EntityCode.Defect.ToString() && x.LinkedFkId == bugId)
                .FirstOrDefault();
            }
            finally
            {
                _requestContext.FKId = originalProjectId;
                _requestContext.EntityCode = originalEntityCode;
            }

            if (linkedItem == null)
            {
                // ProjectId comes from the context's ProjId, which these helpers never change. The
                // current user is recorded as the updater.
                var newLinkedItem = new LinkedItem
                {
                    ProjectId = _requestContext.ProjId,
                    EntityCode = linkEntityCode.ToString(),
                    FKId = linkFkId,
                    LinkedEntityCode = ZALNETIA.Common.Constants.EntityCode.Defect.ToString(),
                    LinkedFkId = bugId,
                    UpdateUserId = _requestContext.UserId
                };

                _linkedItemManager.Add(newLinkedItem);
            }
        }
    }


    /// <summary>
    /// Empty request types closing the same three generic parameters for List. Nothing in this file
    /// uses them.
    /// </summary>
    public class NoComboForLinkingListRequest : NoComboForLinkingRequest<List> { }
    public class NoSyncItemsListRequest : NoSyncItemsRequest<List> { }
    public class NoComboboxListRequest : NoComboboxRequest<List> { }

 }
