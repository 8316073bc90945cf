/*
 * Wraps a base test run item manager and adds three things: it attaches each item's test run
 * results and, when the caller may view them, the automations of the item's test; it keeps stored
 * results in line with an edited item's result list; and it derives continue, restart and view
 * flags from each item's status code. Get, Add and Update persist or read the item and then reload
 * the results from the result manager, so callers get back stored rows rather than their own
 * input. All GetCollection overloads lead into the four-argument override, which sets the
 * allowance flags; the WithoutCheckingBizLogic methods read the repository directly and sort by
 * SequenceNumber in memory. Status and stats updates run stored procedures through the repository
 * and then invalidate the current project's cache for the entity codes they touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using JetBrains.Annotations;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Implements <see cref="ITestRunItemManager" />
    /// </summary>
    [UsedImplicitly]
    public class TestRunItemManager : ManagerDecoratorBase<TestRunItem, int>, ITestRunItemManager, IAutomationTestRunItemManager
    {
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly IAutomationManager _automationManager;
        private readonly ITestRunItemsRepository _testRunItemsRepository;
        private readonly ISecurityProvider _securityProvider;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        /// <summary>
        /// Invalidated per project, keyed by an EntityCode name and _requestContext.ProjId, right
        /// after the stored procedures below change result or test data.
        /// </summary>
        private readonly IQacRepositoryCache _repositoryCache;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSender _notificationSender;
        private readonly INotificationSendContext _notificationSendContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunItemManager" /> class.
        /// </summary>
        /// <param name="baseManager">The base manager. Provides with defaults implementation of most manager methods.</param>
        /// <param name="testRunResultManager">Used to get/create/delete child entities of TestRunResult type owned by this entity.</param>
        /// <param name="automationManager">Used to get the list of associated Automations</param>
        /// <param name="testRunItemsRepository">Used to improve performance on getting Test Run</param>
        /// <param name="securityProvider">Provides security-related information.</param>
        /// <param name="sortingParamsFactory">The sorting parameters factory.</param>
        /// <param name="repositoryCache">The repository cache.</param>
        /// <param name="requestContext">The request context.</param>
        /// <param name="notificationSender">Used to send notification to other users.</param>
        /// <param name="notificationSendContext">Sends notifications to clients.</param>
        public TestRunItemManager([NotNull] IManagerContract<TestRunItem, int> baseManager, ITestRunResultManager testRunResultManager, IAutomationManager automationManager, ITestRunItemsRepository testRunItemsRepository, ISecurityProvider securityProvider, ISortingParamsFactory sortingParamsFactory, IQacRepositoryCache repositoryCache, ILorbevelRequestContext requestContext, INotificationSender notificationSender, INotificationSendContext notificationSendContext)
            : base(baseManager)
        {
            _testRunResultManager = testRunResultManager;
            _automationManager = automationManager;
            _testRunItemsRepository = testRunItemsRepository;
            _securityProvider = securityProvider;
            _sortingParamsFactory = sortingParamsFactory;
            _repositoryCache = repositoryCache;
            _requestContext = requestContext;
            _notificationSender = notificationSender;
            _notificationSendContext = notificationSendContext;
        }

        /// <summary>
        /// Returns null, so this decorator contributes no filter expression of its own.
        /// </summary>
        protected override Expression<Func<TestRunItem, bool>> Filter => null;

        public IEnumerable<TestRunResult> GetTestRunResults(int testRunItemId)
        {
            // Results are selected by their TestRunItemId foreign key; this is also how Get, Add
            // and Update reload results after their writes.
            return _testRunResultManager.GetCollection(t => t.TestRunItemId == testRunItemId);
        }

        public TestRunResult AddTestRunResult(int testRunItemId, TestRunResult runResult)
        {
            // Overwrites any TestRunItemId the caller set, so the new result is always attached to
            // the item given by testRunItemId.
            runResult.TestRunItemId = testRunItemId;
            return _testRunResultManager.Add(runResult);
        }

        public void DeleteTestRunResult(int testRunResultId)
        {
            _testRunResultManager.Remove(testRunResultId);
        }

        public TestRunResult UpdateTestRunResult(TestRunResult runResult)
        {
            return _testRunResultManager.Update(runResult);
        }

        public void UpdateTestRunItemStatus(int testId, int testRunItemId, string status, int runTime, int userId)
        {
            // One stored procedure call writes status, run time and user for the run item; only
            // the TestRunResult cache is invalidated afterwards, for the project of the current
            // request.
            _testRunItemsRepository.SpUpdateTestRunItemStatus(testRunItemId, status, runTime, userId);

            _repositoryCache.Invalidate(EntityCode.TestRunResult.ToString(), _requestContext.ProjId);

            // A testId of 0 means there is no test whose stats need recomputing; unlike
            // UpdateTestStats, this path sends no notification.
            if (testId != 0)
            {
                _testRunItemsRepository.SpUpdateTestStats(testId);
                _repositoryCache.Invalidate(EntityCode.Test.ToString(), _requestContext.ProjId);
            }
        }

        public void UpdateTestStats(int testId)
        {
            // Does nothing for testId 0; otherwise stats are recomputed, the project's Test cache
            // entries are invalidated and other clients are notified, in that order.
            if (testId != 0)
            {
                _testRunItemsRepository.SpUpdateTestStats(testId);
                _repositoryCache.Invalidate(EntityCode.Test.ToString(), _requestContext.ProjId);
                // Sends an "Update" notification for the Test entity with the current sender token
                // and a new Guid on every call; the final false is passed as given.
                _notificationSender.SendNotification(_requestContext.ProjId, EntityCode.Test.ToString(), testId, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), false);
            }
        }

        private IEnumerable<Automation> GetAutomations(int testId)
        {
            // Automations are linked to the test, not to the run item, so every run item of the
            // same test sees the same automations.
            return _automationManager.GetCollection(t => t.TestId == testId);
        }

        public override TestRunItem Get(int entityId)
        {
            // Existence is checked before the item is read straight from the repository rather
            // than through the base manager.
            CheckIsExist(entityId);
            var item = _testRunItemsRepository.Get(entityId);
            item.TestRunResults = GetTestRunResults(item.Id).ToArray();
            // Results are always attached; automations only when the caller has View access on
            // Automation, otherwise Automations keeps what the repository returned.
            if (_securityProvider.HasAccess<Automation>(AccessType.View))
            {
                item.Automations = GetAutomations(item.TestId).ToArray();
            }
            return item;
        }

        public override TestRunItem Add(TestRunItem entity)
        {
            // The item is stored first because the children need its generated Id.
            var result = base.Add(entity);

            if (entity.TestRunResults != null && entity.TestRunResults.Any())
            {
                foreach (var testRunResult in entity.TestRunResults)
                {
                    // Every incoming result is stamped with the new item's Id before all of them
                    // are added in one call.
                    testRunResult.TestRunItemId = result.Id;
                }

                _testRunResultManager.Add(entity.TestRunResults);
            }

            // Results are reloaded from storage, so the returned item shows what was saved rather
            // than the caller's list.
            result.TestRunResults = GetTestRunResults(result.Id).ToArray();
            return result;
        }

        public override TestRunItem Update(TestRunItem entity)
        {
            // The stored results, loaded through Get and so after its existence check, are the
            // baseline for the diff; a null TestRunResults leaves stored results untouched, while
            // an empty list removes all of them.
            var currentTestRunResults = Get(entity.Id).TestRunResults.ToList();
            if (entity.TestRunResults != null)
            {
                // Removal runs before add/update, and both run before the item itself is updated.
                RemoveUnexistingResults(entity, entity.TestRunResults, currentTestRunResults);
                AddOrUpdateExistingResults(entity, currentTestRunResults);
            }
            var result = base.Update(entity);
            // Results are reloaded after both writes so the returned item reflects removals, new
            // rows and renumbered Seq values.
            result.TestRunResults = GetTestRunResults(result.Id).ToArray();
            return result;
        }

        private void AddOrUpdateExistingResults(TestRunItem testRunItem, IEnumerable<TestRunResult> currentTestRunResults)
        {
            // Every incoming result, new or existing, takes the next number in list order, so Seq
            // follows the incoming order; e.g. [existing 7, new, existing 9] gives Seq 1 to 7, 2
            // to the new row and 3 to 9.
            var seq = 1;
            foreach (var runResult in testRunItem.TestRunResults)
            {
                // Id 0 marks a result that has not been stored; a fresh TestRunResult is built
                // from its fields and attached to this item.
                if (runResult.Id == 0)
                {
                    //Add new result (coming from automation) 
                    _testRunResultManager.Add(new TestRunResult()
                    {
                        Seq = seq,
                        ActualResult = runResult.ActualResult,
                        ExpectedResult = runResult.ExpectedResult,
                        IsStoppedOnFail = runResult.IsStoppedOnFail,
                        StatusCode = runResult.StatusCode,
                        Step = runResult.Step,
                        TestRunItemId = testRunItem.Id,
                        StepCriteria = runResult.StepCriteria
                    });
                    seq++;
                }
                else
                {
                    //Update existing result (Coming from UI)
                    var oldRecord = currentTestRunResults.FirstOrDefault(x => x.Id == runResult.Id);
                    // A stored match is updated only when it is not the same object as the
                    // incoming result; its fields are copied over and Seq is renumbered.
                    if (oldRecord != null && oldRecord != runResult)
                    {
                        oldRecord.StatusCode = runResult.StatusCode;
                        oldRecord.ActualResult = runResult.ActualResult;
                        oldRecord.ExpectedResult = runResult.ExpectedResult;
                        oldRecord.IsStoppedOnFail = runResult.IsStoppedOnFail;
                        oldRecord.Step = runResult.Step;
                        oldRecord.StepCriteria = runResult.StepCriteria;
                        oldRecord.TestStepId = runResult.TestStepId;
                        oldRecord.Seq = seq;
                        _testRunResultManager.Update(oldRecord);
                    }
                    seq++;
                }
            }
        }

        private void RemoveUnexistingResults(
            TestRunItem testRunItem,
            IEnumerable<TestRunResult> newTestRunResults,
            IEnumerable<TestRunResult> currentTestRunResults)
        {
            // Keeps stored results whose Id is absent from the incoming list; new entries have Id
            // 0 and match no stored row. E.g. stored 5, 6, 7 and incoming 5 and a new one leaves 6
            // and 7 to remove.
            var resultsForRemove = currentTestRunResults.Where(
                c => !newTestRunResults.Select(s => s.Id).Contains(c.Id));
            // The query is deferred, but the foreach runs it once against the list built in
            // Update, before anything is added.
            foreach (var result in resultsForRemove)
            {
                _testRunResultManager.Remove(result.Id);
            }
        }

        public override IEnumerable<TestRunItem> GetCollection(Expression<Func<TestRunItem, bool>> whereExpression)
        {
            // The shorter overloads pass nulls into the four-argument override so allowance flags
            // are set however the collection is requested.
            return GetCollection(whereExpression, null, null, null);
        }

        public override IEnumerable<TestRunItem> GetCollection(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams)
        {
            return GetCollection(whereExpression, queryParams, null, null);
        }

        public override IEnumerable<TestRunItem> GetCollection(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TestRunItem>> sorting)
        {
            return GetCollection(whereExpression, queryParams, sorting, null);
        }

        public override IEnumerable<TestRunItem> GetCollection(Expression<Func<TestRunItem, bool>> whereExpression, IEnumerable<ISortingParams<TestRunItem>> sorting)
        {
            return GetCollection(whereExpression, null, sorting, null);
        }

        /// <summary>
        /// The <see cref="IManagerContract{TE,TK}.GetCollection(System.Linq.Expressions.Expression{System.Func{TE,bool}},ZALNETIA.Common.Contracts.IPagingParams,System.Collections.Generic.IEnumerable{ZALNETIA.Common.Contracts.ISortingParams{TE}},System.Collections.Generic.IEnumerable{ZALNETIA.Common.Contracts.IFieldParam{TE}})" /> method overriden.
        /// Sets the possible actions for all fetched entities.
        /// </summary>
        /// <param name="whereExpression">The filter expression.</param>
        /// <param name="queryParams">Params defining range of records to be returned.</param>
        /// <param name="sorting">Sorting parameters.</param>
        /// <param name="selectFields">The list of fields to include in the result set.</param>
        public override IEnumerable<TestRunItem> GetCollection(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TestRunItem>> sorting, IEnumerable<IFieldParam<TestRunItem>> selectFields)
        {
            // Materialized with ToList so the flags are set on the same objects that are returned.
            var result = base.GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();
            SetAllowance(result);
            return result;
        }

        public override IEnumerable<TestRunItem> GetCollectionTruncated(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TestRunItem>> sorting, IEnumerable<IFieldParam<TestRunItem>> selectFields)
        {
            // The truncated variant gets the same allowance flags as the full one.
            var result = base.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields).ToList();
            SetAllowance(result);
            return result;
        }

        public IEnumerable<TestRunItem> GetCollectionWithoutCheckingBizLogic(Expression<Func<TestRunItem, bool>> whereExpression)
        {
            // Reads the repository directly, with no paging, sorting or field selection, sets no
            // allowance flags, and sorts in memory by SequenceNumber ascending.
            var result = _testRunItemsRepository.GetCollection(whereExpression, null, null, null).ToList();
            result.Sort((a, b) => a.SequenceNumber.CompareTo(b.SequenceNumber));

            return result;
        }

        public IEnumerable<TestRunItem> GetCollectionWithoutCheckingBizLogicWithChildEntities(Expression<Func<TestRunItem, bool>> whereExpression)
        {
            // Child entities are filled before the in-memory sort; the sort only reorders the
            // list.
            var result = _testRunItemsRepository.GetCollection(whereExpression, null, null, null).ToList();
            FillChildEntities(result);
            result.Sort((a, b) => a.SequenceNumber.CompareTo(b.SequenceNumber));
            return result;
        }

        public IEnumerable<TestRunItem> GetCollectionWithPagingWithoutResults(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams = null)
        {
            // OrderBy runs in memory on whatever the base call returns for the given paging
            // parameters.
            return base.GetCollection(whereExpression, queryParams).OrderBy(x => x.SequenceNumber);
        }

        /// <summary>
        /// Get a collection of Test Run items, their TestIds and StopOnFail flags for a specific TestRunId who are not under the token based special rule
        /// </summary>
        /// <param name="runId">The test run id.</param>
        /// 
        /// The element's position of the returned collection has a special meaning:
        /// An element's index in the collection (collection.indexOf(testRunItem)) + 1 = the executed sequence number.
        /// Despite the fact that a test may appear more than once in a same run (such as when using token-based special rule),
        /// these executions are unique, so a testRunItem is unique too, which means TestIds in this collection do not
        /// have any effect on updating a testRunItem.
        public IEnumerable<int> GetRunStructure(int runId)
        {
            var factory = new FieldsParamsFactory();
            // Items are requested sorted by SequenceNumber, so the structure follows run order.
            var sorting = _sortingParamsFactory.CreateSortingParams((TestRunItem i) => i.SequenceNumber, true);

            // Only the listed fields are requested; the loop below reads just IsTokenized,
            // SeqToken, TestId and IsStoppedOnFail.
            var seq = factory.CreateFieldsParams<TestRunItem>(i => i.IsTokenized);
            seq = seq.Concat(factory.CreateFieldsParams<TestRunItem>(i => i.TestId));
            seq = seq.Concat(factory.CreateFieldsParams<TestRunItem>(i => i.IsStoppedOnFail));
            seq = seq.Concat(factory.CreateFieldsParams<TestRunItem>(i => i.IsTokenized));
            seq = seq.Concat(factory.CreateFieldsParams<TestRunItem>(i => i.SeqToken));

            var testRunItems = _testRunItemsRepository.GetCollection(i => i.TestRunId == runId, null, sorting, seq);

            //Include only un-tokenized runitem + first runItem of token group
            var structure = new List<int>();
            foreach (var ti in testRunItems)
            {
                // Untokenized items and the first item of each token group (SeqToken 1) each add a
                // pair: TestId, then 1 or 0 for IsStoppedOnFail. E.g. test 10 untokenized with
                // stop, then test 11 tokenized at SeqToken 1 and 2 without stop, gives [10, 1, 11,
                // 0].
                if (ti.IsTokenized == false || ti.SeqToken == 1)
                {
                    structure.Add(ti.TestId);
                    structure.Add(ti.IsStoppedOnFail ? 1 : 0);
                }
            }

            return structure;
        }

        // AWAITING RUN
        // IN PROGRESS
        // PASSED
        // PASSED WITH WARNING
        // FAILED
        // ABORTED
        // PAUSED
        // COMPLETED
        public void GetAllowance(string statusCode, out bool allowContinueRun, out bool allowRestartRun, out bool allowViewRun)
        {
            // Every flag starts false; the two conditions below are exact complements, so each
            // status sets either continue alone or both restart and view.
            allowContinueRun = false;
            allowRestartRun = false;
            allowViewRun = false;

            // Comparison is exact and case-sensitive; any other string, including null, counts as
            // finished, e.g. "Failed" allows restart and view, while "Paused" allows only
            // continue.
            if ( statusCode != "Awaiting Run" &&
                 statusCode != "In Progress" &&
                 statusCode != "Paused")
            {
                allowRestartRun = allowViewRun = true;
            }

            if (statusCode == "Awaiting Run" ||
                statusCode == "In Progress" ||
                statusCode == "Paused")
            {
                allowContinueRun = true;
            }
        }

        /// <summary>
        /// Gets the collection with the possible actions set and fills the child entities of all fetched entities.
        /// </summary>
        /// <param name="whereExpression">The filter expression.</param>
        /// <param name="queryParams">Params defining range of records to be returned.</param>
        /// <param name="sorting">Sorting parameters.</param>
        /// <param name="selectFields">The list of fields to include in the result set.</param>
        public IEnumerable<TestRunItem> GetCollectionWithChildEntities(Expression<Func<TestRunItem, bool>> whereExpression,
            IPagingParams queryParams = null, IEnumerable<ISortingParams<TestRunItem>> sorting = null,
            IEnumerable<IFieldParam<TestRunItem>> selectFields = null)
        {
            var result = GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();
            FillChildEntities(result);
            return result;
        }

        public IEnumerable<TestRunItemCustomFieldValidationResult> ValidateRequiredCustomFields(TestRunCustomFieldDefinition[] customFieldDefinitions, TestRunItem[] testRunItems)
        {
            List<TestRunItemCustomFieldValidationResult> result = new List<TestRunItemCustomFieldValidationResult>();
            // A null or empty input on either side yields an empty list, never null.
            if (customFieldDefinitions == null || !customFieldDefinitions.Any() || testRunItems == null || !testRunItems.Any())
            {
                return result;
            }

            // Only definitions marked IsRequired are checked.
            List<TestRunCustomFieldDefinition> requiredCustomFields = customFieldDefinitions.Where(x => x.IsRequired).ToList();
            // Properties are read once and reused for every item and definition.
            PropertyInfo[] properties = typeof(TestRunItem).GetProperties();
            foreach (TestRunItem testRunItem in testRunItems)
            {
                foreach (TestRunCustomFieldDefinition customField in requiredCustomFields)
                {
                    // ColName is matched to a TestRunItem property name ignoring case under the
                    // current culture; a definition with no matching property is skipped without a
                    // result.
                    PropertyInfo property = properties.FirstOrDefault(x => string.Equals(x.Name, customField.ColName, StringComparison.CurrentCultureIgnoreCase));
                    if (property == null)
                    {
                        continue;
                    }

                    // Values are read as strings; a null, blank or non-string value counts as
                    // missing and is reported.
                    string value = property.GetValue(testRunItem) as string;
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }

                    // One entry per missing field per item, so an item missing two required fields
                    // gets two messages.
                    result.Add(new TestRunItemCustomFieldValidationResult()
                    {
                        TestId = testRunItem.TestId,
                        TestSeq = testRunItem.SequenceNumber,
                        TestName = testRunItem.TestName,
                        Message = $"In test #{testRunItem.SequenceNumber} ('{testRunItem.TestName}'), the '{customField.Caption}' field is required but was missing, please try again."
                    });
                }
            }

            // Sorted by test sequence; OrderBy is stable, so each item's messages keep the order
            // of the definitions.
            return result.OrderBy(x => x.TestSeq);
        }

        private void SetAllowance(IEnumerable<TestRunItem> result)
        {
            foreach (var testRunItem in result)
            {
                bool allowContinueRun;
                bool allowRestartRun;
                bool allowViewRun;
                // Flags are computed from each item's own StatusCode and written back onto the
                // item.
                GetAllowance(testRunItem.StatusCode, out allowContinueRun, out allowRestartRun, out allowViewRun);
                testRunItem.AllowContinueRun = allowContinueRun;
                testRunItem.AllowRestartRun = allowRestartRun;
                testRunItem.AllowViewRun = allowViewRun;
            }
        }

        private void FillChildEntities(List<TestRunItem> testRunItems)
        {
            // Distinct Ids let all results and all automations come back in one query each instead
            // of one per item.
            var arrayTestRunItemIds = testRunItems.Select(x => x.Id).Distinct().ToArray();
            var arrayTestIds = testRunItems.Select(x => x.TestId).Distinct().ToArray();

            //Get Test Run Results and associate with TestRunItems
            var testRunResults = _testRunResultManager
                .GetCollection(x => arrayTestRunItemIds.Contains(x.TestRunItemId))
                .ToList();

            //Get Automations and associate with TestRunItems
            List<Automation> automations = null;
            // Without View access on Automation no automation query runs and automations stays
            // null.
            if (_securityProvider.HasAccess<Automation>(AccessType.View))
            {
                automations = _automationManager
                    .GetCollection(x => arrayTestIds.Contains(x.TestId))
                    .ToList();
            }

            // ServiceStack's camel-case naming applies only while this scope is open, which covers
            // the cloning below; it is disposed after the loop.
            using (var scope = JsConfig.BeginScope())
            {
                scope.EmitCamelCaseNames = true;
                foreach (var item in testRunItems)
                {
                    // Results are matched to items in memory by TestRunItemId; an item with none
                    // gets an empty array.
                    item.TestRunResults = testRunResults.Where(x => x.TestRunItemId == item.Id).ToArray();
                    if (automations != null && _securityProvider.HasAccess<Automation>(AccessType.View))
                    {
                        // Each item gets its own cloned automation list, so items that share a
                        // TestId do not share the same Automation objects.
                        item.Automations = TypeSerializer.Clone(automations.Where(x => x.TestId == item.TestId).ToList()).ToArray();
                    }
                }
            }
        }
    }
}
