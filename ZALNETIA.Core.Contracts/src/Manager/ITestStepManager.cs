/*
 * Reads TestStep records for one test or many, and checks a call from one test to another against
 * a maximum depth given as an int.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestStepManager : IManagerContract<TestStep, int>
    {
        IEnumerable<TestStep> GetStepsForTest(int testId);
        IEnumerable<TestStep> GetStepsForTests(int[] testsIds);
        void CheckCallToTestRecursion(int callToTestId, int testId, int callToTestMaxDepth);
    }
}
