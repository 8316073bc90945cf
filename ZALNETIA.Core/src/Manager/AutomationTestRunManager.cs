/*
 * Manages test runs for automation callers by decorating a base test-run manager. Listings come
 * from the base manager, with their run items loaded in one batch and attached to each run. Start,
 * stop and time reset each confirm that the run belongs to the given project, then act through the
 * test-runs repository and broadcast an "Update" notification on "TestRuns" for that project. The
 * injected send context supplies the sender token and the sequential-request flag for every
 * message.
 */
using ZALNETIA.Core.Contracts.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Test-run manager for automation; only listing and start, stop and reset of timing are
    /// implemented, the remaining members throw NotImplementedException.
    /// </summary>
    public class AutomationTestRunManager : ManagerDecoratorBase<TestRun, int>, IAutomationTestRunManager
    {
        private readonly ITestRunItemManager _testRunItemManager;

        private readonly ITestRunsRepository _testRunsRepository;

        private readonly INotificationSender _notificationSender;

        private readonly INotificationSendContext _notificationSendContext;

        /// <summary>
        /// The repository serves direct reads and timing updates, while the item manager is used
        /// only for the batched item load in GetCollection.
        /// </summary>
        public AutomationTestRunManager(IManagerContract<TestRun, int> baseManager, ITestRunItemManager testRunItemManager, ITestRunsRepository testRunsRepository, INotificationSender notificationSender, INotificationSendContext notificationSendContext) : base(baseManager)
        {
            _testRunItemManager = testRunItemManager;
            _testRunsRepository = testRunsRepository;
            _notificationSender = notificationSender;
            _notificationSendContext = notificationSendContext;
        }

        protected override Expression<Func<TestRun, bool>> Filter { get { return null; } }

        /// <summary>
        /// Returns the same run objects the base manager produced for this page, with TestRunItems
        /// replaced. An empty page still runs the item query, with an empty id list.
        /// </summary>
        public override IEnumerable<TestRun> GetCollection(Expression<Func<TestRun, bool>> whereExpression, IPagingParams queryParams)
        {
            // Materialised so items can be attached to the same instances that are returned.
            var testRuns = base.GetCollection(whereExpression, queryParams).ToList();
            // Holds the ids of the runs on this page, not item ids. For example, runs 5 and 9 give
            // [5, 9], and the lambda below captures this array.
            var arrayTestRunItemIds = testRuns.Select(t => t.Id).ToArray();

            // One query for all items of the page instead of one per run.
            var listTestRunItems = _testRunItemManager.GetCollection(s => arrayTestRunItemIds.Contains(s.TestRunId)).ToList();
            // A run with no matching items gets an empty array, not null.
            foreach (var test in testRuns)
            {
                // Items must match both run id and project; an item with a matching run id in
                // another project is left out.
                test.TestRunItems = listTestRunItems.Where(s => s.TestRunId == test.Id && s.ProjectId == test.ProjectId).ToArray();
            }

            return testRuns;
        }

        /// <summary>
        /// Reads straight from the repository, so the returned run has no TestRunItems attached.
        /// </summary>
        public TestRun GetViewRun(int runId, int projId)
        {
            // FirstOrDefault yields null both when the id does not exist and when it exists only
            // under another project.
            return _testRunsRepository.GetCollection(x => x.Id == runId && x.ProjectId == projId).FirstOrDefault();
        }

        /// <summary>
        /// Throws a plain Exception before touching the repository when the run is missing. The
        /// notification is sent only after the repository call returns, so a failing StartRun sends
        /// none.
        /// </summary>
        public void StartRun(int testRunId, int projId)
        {
            // Goes through GetCollection, which also loads run items, just to prove the run exists
            // in this project.
            var run = GetCollection(x => x.Id == testRunId && x.ProjectId == projId).FirstOrDefault();

            // A run id from another project fails here in the same way as an unknown id, and the
            // message does not tell the two apart.
            if (run == null)
                throw new Exception($"The test run with the ID '{testRunId}' was not found.");

            _testRunsRepository.StartRun(run.Id);
            // A fresh Guid per call gives every notification its own identity; the sender token
            // lets the originating client recognise its own change.
            _notificationSender.SendNotification(projId, "TestRuns", run.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
        }

        /// <summary>
        /// Follows the same lookup, check, repository call and notification order as StartRun, but
        /// calls the repository's StopRun.
        /// </summary>
        public void StopRun(int testRunId, int projId)
        {
            TestRun run = GetCollection(x => x.Id == testRunId && x.ProjectId == projId).FirstOrDefault();

            if (run == null)
                throw new Exception($"The test run with the ID '{testRunId}' was not found.");

            _testRunsRepository.StopRun(run.Id);
            // projId is safe to send here because the lookup has already shown that it equals
            // run.ProjectId.
            _notificationSender.SendNotification(projId, "TestRuns", run.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
        }

        /// <summary>
        /// Follows the same sequence again and differs only in calling the repository's ResetTime.
        /// </summary>
        public void ResetTime(int testRunId, int projId)
        {
            var run = GetCollection(x => x.Id == testRunId && x.ProjectId == projId).FirstOrDefault();

            if (run == null)
                throw new Exception($"The test run with the ID '{testRunId}' was not found.");

            _testRunsRepository.ResetTime(run.Id);
            _notificationSender.SendNotification(projId, "TestRuns", run.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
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

        /// <summary>
        /// Run creation, like the updates and restart above, is not available through this manager,
        /// and every call reaches the caller as NotImplementedException.
        /// </summary>
        public TestRun CreateRun(int? testId, int testSetId, int? testConfigId, int? releaseId, int? hostId, int? scheduleId, DateTime? runningSince, bool forceNewRunCreation, bool isSequential, List<TestParameterValue> parameters = null)
        {
            throw new NotImplementedException();
        }

        public bool CheckChanges(int testRunId)
        {
            throw new NotImplementedException();
        }
    }
}
