/*
 * Serves ExploratoryTestStep records on top of a base manager passed to ManagerDecoratorBase. Get
 * and the paged GetCollection read straight from the step repository, with Get running the
 * inherited existence check first. GetTestStepsByProject returns the steps of one test within one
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
    public class ExploratoryTestStepManager : ManagerDecoratorBase<ExploratoryTestStep, int>, IExploratoryTestStepManager
    {
        private readonly IExploratoryTestStepRepository _exploratoryTestStepRepository;

        public ExploratoryTestStepManager(IManagerContract<ExploratoryTestStep, int> baseManager, IExploratoryTestStepRepository exploratoryTestStepRepository) : base(baseManager)
        {
            _exploratoryTestStepRepository = exploratoryTestStepRepository;
        }

        protected override Expression<Func<ExploratoryTestStep, bool>> Filter => null;

        public override ExploratoryTestStep Get(int entityId)
        {
            // The inherited existence check runs on the id before the repository read.
            CheckIsExist(entityId);
            return _exploratoryTestStepRepository.Get(entityId);
        }

        public override IEnumerable<ExploratoryTestStep> GetCollection(Expression<Func<ExploratoryTestStep, bool>> whereExpression, IPagingParams queryParams)
        {
            return _exploratoryTestStepRepository.GetCollection(whereExpression, queryParams);
        }

        public IEnumerable<ExploratoryTestStep> GetTestStepsByProject(int testId, int projId)
        {
            // Both the test id and the project id must match. LINQ OrderBy then sorts the result
            // by ascending Seq.
            return _exploratoryTestStepRepository.GetCollection(x => x.TestId == testId && x.ProjectId == projId).OrderBy(x => x.Seq);
        }
    }
}
