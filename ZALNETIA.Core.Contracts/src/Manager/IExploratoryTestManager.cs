/*
 * Declares the manager contract for ExploratoryTest entities keyed by int, with per-test step add,
 * update, delete and listing, a paged read without results, run start, stop and time reset per
 * test and project, and a Finish that returns an int.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IExploratoryTestManager : IManagerContract<ExploratoryTest, int>
    {
        IEnumerable<ExploratoryTestStep> GetTestSteps(int testId);

        ExploratoryTestStep AddTestStep(int testId, ExploratoryTestStep testStep);

        void DeleteTestStep(int testStepId);

        ExploratoryTestStep UpdateTestStep(ExploratoryTestStep testStep);

        IEnumerable<ExploratoryTest> GetCollectionWithPagingWithoutResults(System.Linq.Expressions.Expression<System.Func<ExploratoryTest, bool>> whereExpression, Common.Contracts.IPagingParams queryParams);

        void StartRun(int testId, int projId);
        void StopRun(int testId, int projId);
        void ResetTime(int testId, int projId);

        int Finish(int exploratoryTestId);
    }
}
