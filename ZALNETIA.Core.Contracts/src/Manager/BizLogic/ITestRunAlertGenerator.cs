/*
 * Raises test run alerts, with one method for a passed run and one for a failed run.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface ITestRunAlertGenerator
    {
        void GenerateAlertOnPassed(TestRun newEntity);

        void GenerateAlertOnFailed(TestRun newEntity);
    }
}
