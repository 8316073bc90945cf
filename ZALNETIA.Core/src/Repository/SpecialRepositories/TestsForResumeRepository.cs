/*
 * Loads ViewTestsForResume rows for the given test ids on a read connection and maps them to
 * TestForResume objects, without using the shared repository base.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Data;
using System.Linq;
#pragma warning disable 1591

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class TestsForResumeRepository : ITestsForResumeRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _domainMapper;

        public TestsForResumeRepository(IConnectionProvider connectionProvider, IDomainMapper domainMapper)
        {
            _connectionProvider = connectionProvider;
            _domainMapper = domainMapper;
        }
        public IEnumerable<TestForResume> GetTestsForResume(int[] testsIds)
        {
            using (IDbConnection conn = _connectionProvider.GetReadConnection(null))
            {
                var exp = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewTestsForResume>();
                // OrmLite turns Contains on the array into an IN list on TestId; unlike
                // TestHostRunsRepository, no project condition is added, so only the id list
                // limits which rows come back.
                exp.Where(x => testsIds.Contains(x.TestId));
                var items = conn.Select(exp);
                return _domainMapper.Map<List<ViewTestsForResume>,
                    List<TestForResume>>(items);
            }
        }
    }

}
