/*
 * Loads run data for a set of test hosts within one project from ViewTestHostRun on a read
 * connection and maps the rows to TestHostRuns objects, without using the shared repository base.
 */
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALNETIA.Common.Domain;
#pragma warning disable 1591

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class TestHostRunsRepository : ITestHostRunsRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _domainMapper;

        public TestHostRunsRepository(IConnectionProvider connectionProvider, IDomainMapper domainMapper)
        {
            _connectionProvider = connectionProvider;
            _domainMapper = domainMapper;
        }
        
        public IEnumerable<TestHostRuns> GetTestHostsRuns(int[] testHostsIds,int projectId)
        {
            using (IDbConnection conn = _connectionProvider.GetReadConnection(null))
            {
                var exp = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewTestHostRun>();
                // OrmLite turns the Contains call on the array into an IN list, and the project
                // condition is added to it, so ids [1, 2] with project 5 returns only rows for
                // those hosts in project 5.
                exp.Where(x => testHostsIds.Contains(x.Id) && x.ProjId == projectId);
                var items = conn.Select(exp);
                return _domainMapper.Map<List<ViewTestHostRun>,
                    List<TestHostRuns>>(items);
            }
        }
    }
}
