/*
 * Serves TestRunResult records on top of a base manager passed to ManagerDecoratorBase. Get and
 * the paged GetCollection read straight from the result repository, with Get running the inherited
 * existence check first. GetTestRunResultsByProject returns the results of one run item within one
 * project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class TestRunResultManager : ManagerDecoratorBase<TestRunResult, int>, ITestRunResultManager
    {
        private readonly ITestRunResultRepository _testRunResultRepository;

        public TestRunResultManager(IManagerContract<TestRunResult, int> baseManager, ITestRunResultRepository testRunResultRepository) : base(baseManager)
        {
            _testRunResultRepository = testRunResultRepository;
        }

        protected override Expression<Func<TestRunResult, bool>> Filter => null;

        public override TestRunResult Get(int entityId)
        {
            // The existence check with the id runs ahead of the repository read.
            CheckIsExist(entityId);
            return _testRunResultRepository.Get(entityId);
        }

        public override IEnumerable<TestRunResult> GetCollection(Expression<Func<TestRunResult, bool>> whereExpression, IPagingParams queryParams)
        {
            return _testRunResultRepository.GetCollection(whereExpression, queryParams);
        }

        public IEnumerable<TestRunResult> GetTestRunResultsByProject(int testRunItemId, int projId)
        {
            // The run item id and the project id must both match. LINQ OrderBy then sorts the
            // results by ascending Seq.
            return _testRunResultRepository.GetCollection(x => x.TestRunItemId == testRunItemId && x.ProjectId == projId).OrderBy(x => x.Seq);
        }
    }
}
