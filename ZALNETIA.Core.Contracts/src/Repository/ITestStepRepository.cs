/*
 * Repository contract for TestStep entities keyed by int, adding a call-to-test recursion check
 * bounded by a maximum depth.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestStepRepository : IDataRepository<TestStep, int>
    {
        void CheckCallToTestRecursion(int callToTestId, int testId, int callToTestMaxDepth);
    }
}
