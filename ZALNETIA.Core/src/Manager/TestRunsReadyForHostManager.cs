/*
 * Exposes test runs to the automation host making the current request. Every read is narrowed to
 * runs whose HostId equals the context's test host and whose project is among the context's
 * allowed projects. Each run that is returned has its TestRunItems replaced by only the pending
 * items ("Awaiting Run" or "In Progress") that this host may execute now. StartRun, StopRun and
 * ResetTime first look the run up through that same narrowed read, then change it through the test
 * runs repository, and finally send an Update notification for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using zenteRix.Models;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;
using ZALNETIA.Core.Contracts.Business;


namespace ZALNETIA.Core.Manager
{
    public class TestRunsReadyForHostManager : ITestRunsReadyForHostManager, IAutomationTestRunManager
    {
        /// <summary>
        /// Serves every read (Count, Max, GetCollection), always combined with Filter.
        /// </summary>
        private readonly ITestRunsReadyForHostRepository _repository;
        private readonly ITestRunItemManager _testRunItemManager;
        /// <summary>
        /// Read on every Filter access and during item selection in GetCollection, so results
        /// follow the current request's host and projects.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        /// <summary>
        /// Performs the state changes in StartRun, StopRun and ResetTime. Reads never use it.
        /// </summary>
        private readonly ITestRunsRepository _testRunsRepository;

        /// <summary>
        /// Used only after a repository state change, to announce an Update for the run. The send
        /// context supplies the sender token and the sequential flag.
        /// </summary>
        private readonly INotificationSender _notificationSender;
        private readonly INotificationSendContext _notificationSendContext;

        public TestRunsReadyForHostManager(ITestRunsReadyForHostRepository repository, ILorbevelRequestContext requestContext, ITestRunItemManager testRunItemManager, ITestRunsRepository testRunsRepository, INotificationSender notificationSender, INotificationSendContext notificationSendContext)
        {
            _repository = repository;
            _lorbevelRequestContext = requestContext;
            _testRunItemManager = testRunItemManager;
            _testRunsRepository = testRunsRepository;
            _notificationSender = notificationSender;
            _notificationSendContext = notificationSendContext;
        }

        /// <summary>
        /// Rebuilt on each access, so the allowed project ids are captured fresh for every query. A
        /// missing TestHostId becomes 0, so only runs with HostId 0 match. A null AllowedProjects
        /// gives a predicate that matches nothing, and an empty list acts the same because Contains
        /// is then always false. For example, host 7 with projects {3, 5} admits a run with HostId
        /// 7 in project 5, but not one in project 4.
        /// </summary>
        private Expression<Func<TestRun, bool>> Filter
        {
            get
            {
                var testHostId = _lorbevelRequestContext.TestHostId ?? 0;
                var allowedProjIds = _lorbevelRequestContext.AllowedProjects?.Select(projInfo => projInfo.ProjectId).ToArray();
                if (allowedProjIds == null)
                    return (t => false);
                return (tr => tr.HostId == testHostId && allowedProjIds.Contains(tr.ProjectId));
            }
        }

        public int Count(Expression<Func<TestRun, bool>> whereExpression = null)
        {
            // The caller's condition is joined with Filter through the And extension, so host and
            // project narrowing applies to the count as well.
            return _repository.Count(whereExpression.And(Filter));
        }

        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TestRun, bool>> whereExpression = null)
        {
            throw new NotImplementedException();
        }

        public string GetSqlWhere(Expression<Func<TestRun, bool>> expression)
        {
            throw new NotImplementedException();
        }

        public TKey Max<TKey>(Expression<Func<TestRun, TKey>> maxExpression,
            Expression<Func<TestRun, bool>> filterExpression)
        {
            // As in Count and GetCollection, the host filter is combined with filterExpression.
            return _repository.Max(maxExpression, filterExpression.And(Filter));
        }

        public TestRun Add(TestRun entity)
        {
            throw new NotImplementedException();
        }

        public void Add(IEnumerable<TestRun> entities)
        {
            throw new NotImplementedException();
        }

        public void BulkAdd(IEnumerable<TestRun> entities)
        {
            throw new NotImplementedException();
        }

        public void Remove(int entityId)
        {
            throw new NotImplementedException();
        }

        public void Remove(IEnumerable<int> entityIds)
        {
            throw new NotImplementedException();
        }

        public bool IsExist(int entityId, Expression<Func<TestRun, bool>> filter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds the message from the TestRun entity name, passed through RemoveS, and the
        /// requested id.
        /// </summary>
        private void ThrowNotFound(int entityId)
        {
            throw new NotFoundException(
                $"The entity {EntityExtension.GetEntityName<TestRun>().RemoveS()} with the ID {entityId} was not found.");
        }
        /// <summary>
        /// Throws the NotFoundException from ThrowNotFound whenever IsExist reports false. The
        /// filter is passed on unchanged.
        /// </summary>
        public void CheckIsExist(int entityId, Expression<Func<TestRun, bool>> filter = null)
        {
            if (!IsExist(entityId, filter))
            {
                ThrowNotFound(entityId);
            }
        }

        public TestRun Update(TestRun entity)
        {
            throw new NotImplementedException();
        }

        public void Update(IEnumerable<TestRun> entities)
        {
            throw new NotImplementedException();
        }

        public void BulkUpdate(IEnumerable<TestRun> entities)
        {
            throw new NotImplementedException();
        }

        public void UpdateWithoutUseBizLogic(IEnumerable<TestRun> entities)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Goes through the full GetCollection path, so both the host filter and item trimming
        /// apply. Returns null when the run is absent or not visible to this host.
        /// </summary>
        public TestRun Get(int entityId)
        {
            return GetCollection(tr => tr.Id == entityId).FirstOrDefault();
        }
        /// <summary>
        /// The shorter overloads fill the missing arguments with null and end in the four-argument
        /// overload. The sorting-only overload reaches it through the three-argument one.
        /// </summary>
        public IEnumerable<TestRun> GetCollection(Expression<Func<TestRun, bool>> whereExpression)
        {
            return GetCollection(whereExpression, null, null, null);
        }

        public IEnumerable<TestRun> GetCollection(Expression<Func<TestRun, bool>> whereExpression,
            IPagingParams queryParams)
        {
            return GetCollection(whereExpression, queryParams, null, null);
        }

        public IEnumerable<TestRun> GetCollection(Expression<Func<TestRun, bool>> whereExpression,
            IEnumerable<ISortingParams<TestRun>> sorting)
        {
            return GetCollection(whereExpression, null, sorting);
        }

        public IEnumerable<TestRun> GetCollection(Expression<Func<TestRun, bool>> whereExpression,
            IPagingParams queryParams, IEnumerable<ISortingParams<TestRun>> sorting)
        {
            return GetCollection(whereExpression, queryParams, sorting, null);
        }

        public IEnumerable<TestRun> GetCollection(Expression<Func<TestRun, bool>> whereExpression,
            IPagingParams queryParams, IEnumerable<ISortingParams<TestRun>> sorting,
            IEnumerable<IFieldParam<TestRun>> selectFields)
        {
            // ToList materializes the runs so their TestRunItems can be reassigned below and the
            // same list returned without a second query.
            var testRunsInHost = _repository.GetCollection(whereExpression.And(Filter), queryParams, sorting).ToList();

            // With no runs there is nothing to attach items to, so the item query is skipped.
            if (testRunsInHost.Count == 0)
                return testRunsInHost;

            var arrayTestRunIds = testRunsInHost.Select(t => t.Id).ToArray();

            // One batched item query covers all fetched run ids. The items are then split per run
            // in memory instead of querying once per run.
            var allRunItems = _testRunItemManager.GetCollectionWithoutCheckingBizLogicWithChildEntities(s => arrayTestRunIds.Contains(s.TestRunId)).ToList();

            foreach (var testRun in testRunsInHost)
            {
                // Items must match both the run id and the project id. Ordering by SequenceNumber
                // is what the sequential rule below depends on.
                var runItems = allRunItems.Where(s => s.TestRunId == testRun.Id && s.ProjectId == testRun.ProjectId)
                    .OrderBy(s => s.SequenceNumber).ToArray();

                // Items are compared with the context's TestHostId itself, not the 0 fallback used
                // in Filter.
                if (testRun.IsSequential)
                {
                    // Because && binds tighter than ||, TakeWhile keeps items that either belong
                    // to this host or are not pending, and it stops at the first pending item
                    // owned by another host. Example with host 7 and items in sequence order (1
                    // Passed on host 5, 2 Awaiting Run on host 7, 3 In Progress on host 9, 4
                    // Awaiting Run on host 7): items 1 and 2 are kept, 3 stops the scan, and the
                    // pending filter leaves only item 2.
                    testRun.TestRunItems = runItems.TakeWhile(s => s.HostId == _lorbevelRequestContext.TestHostId || s.StatusCode != "Awaiting Run" && s.StatusCode != "In Progress").Where(s => s.StatusCode == "Awaiting Run" || s.StatusCode == "In Progress").ToArray();
                }
                else
                {
                    // Without sequencing, every pending item assigned to this host is returned,
                    // whatever its position.
                    testRun.TestRunItems = runItems.Where(s => (s.StatusCode == "Awaiting Run" || s.StatusCode == "In Progress") && s.HostId == _lorbevelRequestContext.TestHostId).ToArray();
                }
            }
            return testRunsInHost;
        }

        public IEnumerable<TestRun> GetCollectionTruncated(Expression<Func<TestRun, bool>> whereExpression, IPagingParams queryParams,
            IEnumerable<ISortingParams<TestRun>> sorting, IEnumerable<IFieldParam<TestRun>> selectFields)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TestRun> GetCollectionNoLock(Expression<Func<TestRun, bool>> whereExpression = null, IPagingParams queryParams = null,
            IEnumerable<ISortingParams<TestRun>> sorting = null, IEnumerable<IFieldParam<TestRun>> selectFields = null)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TestRun> GetCollectionWithCustomWhere(string customWhere)
        {
            throw new NotImplementedException();
        }

        public TestRun GetViewRun(int runId, int projId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The lookup goes through the host-narrowed GetCollection, so only a run visible to this
        /// host in projId can be started. A run outside that view raises a plain Exception.
        /// </summary>
        public void StartRun(int testRunId, int projId)
        {
            var testRunToStart =
                GetCollection(x => x.Id == testRunId && x.ProjectId == projId, queryParams: null)
                    .FirstOrDefault();
            if (testRunToStart == null)
            {
                throw new Exception($"The test run with the ID '{testRunId}' was not found.");
            }
            // The repository change comes before the notification, so if StartRun throws, no
            // notification is sent.
            _testRunsRepository.StartRun(testRunToStart.Id);
            // A new Guid is generated for each notification sent.
            _notificationSender.SendNotification(projId, "TestRuns", testRunToStart.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
        }

        /// <summary>
        /// Follows the same sequence as StartRun (narrowed lookup, not-found Exception, repository
        /// change, then Update notification) but calls StopRun.
        /// </summary>
        public void StopRun(int testRunId, int projId)
        {
            var testRunToStop =
                GetCollection(x => x.Id == testRunId && x.ProjectId == projId, queryParams: null)
                    .FirstOrDefault();
            if (testRunToStop == null)
            {
                throw new Exception($"The test run with the ID '{testRunId}' was not found.");
            }
            _testRunsRepository.StopRun(testRunToStop.Id);
            _notificationSender.SendNotification(projId, "TestRuns", testRunToStop.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
        }

        /// <summary>
        /// Follows the same lookup, change and notification sequence, here calling ResetTime on the
        /// repository.
        /// </summary>
        public void ResetTime(int testRunId, int projId)
        {
            var testRunToReset =
                GetCollection(x => x.Id == testRunId && x.ProjectId == projId, queryParams: null)
                    .FirstOrDefault();
            if (testRunToReset == null)
            {
                throw new Exception($"The test run with the ID '{testRunId}' was not found.");
            }
            _testRunsRepository.ResetTime(testRunToReset.Id);
            _notificationSender.SendNotification(projId, "TestRuns", testRunToReset.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
        }

        public void UpdateRunStatus(int testRunId, string status, int updateUserId)
        {
            throw new NotImplementedException();
        }

        public void UpdateTestRunByTestRun(int testRunId)
        {
            throw new NotImplementedException();
        }

        public void UpdateCustomFieldsDefinition(int testRunId, int projectId, int deptId)
        {
            throw new NotImplementedException();
        }

        public TestRun GetRunningTestRunByTestId(int testId, int testConfigId, int releaseId, int userId, int projId)
        {
            throw new NotImplementedException();
        }

        public TestRun RestartRun(int testRunId, int userId, int? releaseId, bool updateTestRun)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TestRunItem> UpdateRunItemsFromTestSet(int testRunId, List<TestParameterValue> parameters, bool updateCompletedRun)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TestRunItem> UpdateRunItems(int testRunId, List<TestRunItem> runItems)
        {
            throw new NotImplementedException();
        }

        public void UpdateRunsByTestSet(int testSetId, int projId, int userId)
        {
            throw new NotImplementedException();
        }

        public TestRun Add(TestRun entity, int? testId)
        {
            throw new NotImplementedException();
        }

        public void UpdateTestRunByTestRunItem(int testRunItemId, int testRunId)
        {
            throw new NotImplementedException();
        }

        public TestRun CreateRun(int? testId, int testSetId, int? testConfigId, int? releaseId, int? hostId, int? scheduleId,
            DateTime? runningSince, bool forceNewRunCreation, bool isSequential, List<TestParameterValue> parameters = null)
        {
            throw new NotImplementedException();
        }

        public bool CheckChanges(int testRunId)
        {
            throw new NotImplementedException();
        }

        public void BulkRemove(IEnumerable<TestRun> entities, bool applyValidations = true)
        {
            throw new NotImplementedException();
        }

        public void BulkClone(IEnumerable<TestRun> entities)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null. Host and project narrowing is done instead by the private Filter inside
        /// Count, Max and GetCollection.
        /// </summary>
        public Expression<Func<TestRun, bool>> GetBizLogicFilter()
        {
            return null;
        }
    }
}
