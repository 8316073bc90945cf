/*
 * Stores test runs through the mapped repository base and runs write stored procedures against a
 * run, each on its own short-lived write connection. Add creates a run through a procedure and
 * takes the new id from its return value. It then reloads the run with the overridden Get, which
 * attaches the run's items from the run item repository.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestRunRepository : DataRepositoryBaseWithMapping<TestRun, ViewTestRun, TableTestRun, int>, ITestRunsRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        /// <summary>
        /// Used only by Get, to load the items belonging to a run.
        /// </summary>
        private readonly ITestRunItemsRepository _testRunItemsRepository;

        public TestRunRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            
            ITestRunItemsRepository testRunItemsRepository,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _testRunItemsRepository = testRunItemsRepository;
            
        }

        public void StartRun(int testRunId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpTestsStartRun(conn, testRunId);
                var exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        public void StopRun(int testRunId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpTestsStopRun(conn, testRunId);
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }

        }

        public void ResetTime(int testRunId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpTestsResetTime(conn, testRunId);
                var exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The status string and the updating user's id go to the procedure as given.
        /// </summary>
        public void UpdateRunStatus(int testRunId, string status, int updateUserId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpTestsUpdateRunStatus(conn, testRunId, status, updateUserId);
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        public void UpdateTestRunsByTestRun(int testRunId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpUpdateTestRunsByTestRun(conn, testRunId);
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only TestSetId, TestConfigId, ReleaseId, ProjectId, CreateUserId, HostId, ScheduleId and
        /// RunningSince are read from entity, plus the optional testId. Other fields are ignored,
        /// and the caller gets a freshly loaded instance rather than the one passed in.
        /// </summary>
        public TestRun Add(TestRun entity, int? testId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpAddTestRuns(conn, entity.TestSetId, entity.TestConfigId
                    , entity.ReleaseId, entity.ProjectId, entity.CreateUserId, testId, entity.HostId,
                    entity.ScheduleId, entity.RunningSince);
                // Allows the procedure up to 900 seconds, that is 15 minutes, instead of the
                // provider's default command timeout.
                spCmd.DbCommand.CommandTimeout = 900;
                // The procedure's return value is taken as the new run's id and used to reload the
                // run through the overridden Get.
                var newId = spCmd.ExecuteReturnRetval();
                return Get(newId);
            }
        }

        /// <summary>
        /// Returns null when no run exists. Otherwise it loads the items matching both the run's
        /// ProjectId and its Id, so items stored under another project are not attached.
        /// </summary>
        public override TestRun Get(int entityId)
        {
            var testrun = base.Get(entityId);

            if (testrun != null)
            {
                var projId = testrun.ProjectId;
                var runId = testrun.Id;
                var testRunItemslist = _testRunItemsRepository.GetCollection(
                    x => x.ProjectId == projId && x.TestRunId == runId, null, null);

                // If no item matches, TestRunItems keeps whatever the base mapping set.
                if (testRunItemslist.Count() != 0)
                    testrun.TestRunItems = testRunItemslist.ToArray();
            }

            return testrun;
        }

        public void SpUpdateTestRunsByTestRunItem(int testRunItemId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpUpdateTestRunsByTestRunItem(conn, testRunItemId);
                // The discard shows the row count is not needed; only the procedure's side effect
                // matters.
                var _ = spCmd.Statement.ExecuteNonQuery();
            }
        }
    }
}
