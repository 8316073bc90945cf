/*
 * Reads and updates exploratory tests through the generic mapped repository base, and adds two
 * things of its own. Stored procedure calls start, stop or reset a test's run time, and Get also
 * fills in the test's steps. Each procedure call opens its own write connection, runs one command
 * and disposes the connection before returning, so the calls share no state and may be made in any
 * order.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Data;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using System.Linq;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ExploratoryTestRepository : DataRepositoryBaseWithMapping<ExploratoryTest, ViewExploratoryTest, TableExploratoryTest, int>, IExploratoryTestRepository
    {
        /// <summary>
        /// Held here as well as in the base so this class can open write connections for its stored
        /// procedure calls.
        /// </summary>
        private readonly IConnectionProvider _connectionProvider;
        private readonly IExploratoryTestStepRepository _exploratoryTestStepRepository;
        public ExploratoryTestRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IExploratoryTestStepRepository exploratoryTestStepRepository,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _exploratoryTestStepRepository = exploratoryTestStepRepository;
        }

        public void StartRun(int testId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpExploratoryTestsStartRun(conn, testId);
                // Only the procedure's side effect matters; the affected-row count is stored in a
                // local but never read.
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        public void StopRun(int testId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpExploratoryTestsStopRun(conn, testId);
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        public void ResetTime(int testId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpExploratoryTestsResetTime(conn, testId);
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }

        public override ExploratoryTest Get(int entityId)
        {
            var exploratoryTest = base.Get(entityId);

            // A missing test returns null before any step lookup is made.
            if (exploratoryTest is null)
                return null;

            var testId = exploratoryTest.Id;
            // Steps are filtered by the loaded test's Id, with no paging or sorting passed, so
            // ordering is applied below.
            var testSteps = _exploratoryTestStepRepository.GetCollection(x => x.TestId==testId,null,null).ToList();

            // With no steps, TestSteps keeps whatever the base mapping gave it; otherwise it
            // becomes the steps sorted by Seq ascending.
            if (testSteps.Count != 0)
                exploratoryTest.TestSteps = testSteps.OrderBy(i => i.Seq).ToArray();

            return exploratoryTest;
        }
    }
}
