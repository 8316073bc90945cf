/*
 * Supplies test steps as sub-rows for ad hoc test reports. The array overload of GetSubData loads
 * the steps of the given tests. When expanded step or expected-result columns are requested, each
 * step that calls another test is replaced in place by copies of that test's steps, repeatedly,
 * and all steps are then renumbered. Otherwise call steps only show the called test's title. The
 * other overload picks one test's steps out of that loaded set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ReportEngine.Data.Contracts;
using ReportEngine.Entity;

namespace ReportEngine.Data
{
    public class TestAdHocDataProvider : EntityDataProvider<TestAdHoc, int>
    {
        private readonly ITestStepManager _testStepManager;

        public TestAdHocDataProvider(ITestStepManager testStepManager, IManagerContract<TestAdHoc, int> managerContract, string formName, IMetadataManager metadataManager, IFilterManager filterManager, IReleaseManager releaseManager, IPropertyNameHelper propertyNameHelper, IPreferenceManager preferenceManager)
            : base(managerContract, formName, metadataManager, filterManager, releaseManager, propertyNameHelper, preferenceManager)
        {
            _testStepManager = testStepManager;
        }

        public override IEnumerable<object> GetSubData(int[] itemsIds, List<ReportColumnInfo> reportColumns)
        {
            // Sorting by Seq orders all tests' steps together; the per-test split happens in the
            // other GetSubData.
            List<TestStep> allSteps = _testStepManager.GetStepsForTests(itemsIds).OrderBy(x => x.Seq).ToList();

            // Only these two column names trigger expansion; null columns never do.
            if (reportColumns != null && (reportColumns.Any(x => x.PropertyName == "StepsExpanded") || reportColumns.Any(x => x.PropertyName == "ExpectedResultExpanded")))
            {
                ExpandCalledTests(allSteps);
            }
            else
            {
                // Here the call is only relabeled; CallToTestId is left as it is.
                foreach (TestStep test in allSteps.Where(x => x.CallToTestId > 0))
                {
                    test.Step = $"Call test: {test.CallToTestTitle}";
                }
            }

            return allSteps;
        }

        public override IEnumerable<object> GetSubData(IEnumerable<object> childEntities, int itemId)
        {
            return childEntities.Where(x =>
            {
                // Entries that are not TestSteps are dropped; after expansion Seq is a position in
                // the whole list, so a test's steps keep their expanded order.
                var testStep = x as TestStep;
                return testStep != null && testStep.TestId == itemId;
            }).OrderBy(x => (x as TestStep)?.Seq);
        }

        private void ExpandCalledTests(List<TestStep> allSteps)
        {
            // A new table per top-level call keeps call chains from one report separate from
            // another's.
            ExpandCalledTests(allSteps, new ConditionalWeakTable<TestStep, HashSet<int>>());
        }

        // TestStep equals by value and copies of one called step are equal, so each copy's call
        // chain is kept, and the step looked up, by reference.
        private void ExpandCalledTests(List<TestStep> allSteps, ConditionalWeakTable<TestStep, HashSet<int>> callChains)
        {
            // Calls are collected first, and their distinct target tests are fetched in a single
            // query.
            var stepsWithCall = allSteps.Where(x => x.CallToTestId > 0).ToList();
            var testsIds = stepsWithCall.Select(x => x.CallToTestId).Distinct().ToArray();
            var calledTests = _testStepManager.GetStepsForTests(testsIds).ToList();

            foreach (TestStep stepWithCall in stepsWithCall)
            {
                HashSet<int> callChain;
                if (!callChains.TryGetValue(stepWithCall, out callChain))
                {
                    // A step with no recorded chain is original, so its chain starts with its own
                    // test. Example: a step of test 5 calls test 8, giving chain {5}; 8 is not in
                    // it, so the inlined copies get {5, 8}. A copy that calls 5 is then shown as a
                    // title only.
                    callChain = new HashSet<int> { stepWithCall.TestId };
                }

                if (callChain.Contains(stepWithCall.CallToTestId))
                {
                    stepWithCall.Step = $"Call test: {stepWithCall.CallToTestTitle}";
                    // Clearing the target keeps the repeat pass from picking this step up again.
                    stepWithCall.CallToTestId = 0;
                    continue;
                }

                var innerChain = new HashSet<int>(callChain) { stepWithCall.CallToTestId };

                // The index is looked up again for each call, because earlier insertions in this
                // loop shift positions.
                int insertPos = allSteps.FindIndex(x => ReferenceEquals(x, stepWithCall));

                foreach (TestStep step in calledTests.Where(x => x.TestId == stepWithCall.CallToTestId).OrderBy(x => x.Seq).ToList())
                {
                    // Copies take the calling step's TestId so they group under the outer test;
                    // Seq is not copied because it is reassigned at the end.
                    var stepToInsert = new TestStep
                    {
                        Id = step.Id,
                        CallToTestId = step.CallToTestId,
                        CallToTestTitle = step.CallToTestTitle,
                        Step = step.Step,
                        Steps = step.Steps,
                        TestId = stepWithCall.TestId,
                        ExpectedResult = step.ExpectedResult,
                    };

                    // All copies from one call share the same innerChain set, which is not changed
                    // after it is built.
                    callChains.Add(stepToInsert, innerChain);
                    allSteps.Insert(insertPos, stepToInsert);
                    insertPos++;
                }

                // Each insertion pushes the call step forward, so insertPos now points at it and
                // removes it. A called test with no steps makes the call step simply disappear.
                allSteps.RemoveAt(insertPos);
            }

            // Inlined steps may call further tests, so expansion repeats until no call remains; a
            // call back into a test already on its call chain is shown as a title and not expanded.
            if (allSteps.Any(x => x.CallToTestId > 0))
            {
                ExpandCalledTests(allSteps, callChains);
            }

            // Runs at every level, so the outermost pass leaves the final numbering.
            RecalculateStepsSeq(allSteps);
        }

        /// <summary>
        /// Numbers steps 1, 2, 3… by list position across all tests; for example, a list of five
        /// steps gets Seq 1 to 5 whatever their old values.
        /// </summary>
        private void RecalculateStepsSeq(List<TestStep> steps)
        {
            int seq = 1;
            foreach (TestStep step in steps)
            {
                step.Seq = seq;
                seq++;
            }
        }
    }
}
