/*
 * Wraps a base manager for Test entities so that each test's steps are read, saved and compared
 * together with the test. Get attaches steps from the step manager. Add saves the test first and
 * then its steps under the new id. Update compares the incoming steps with the stored ones, then
 * removes, adds or updates steps, and adds a version when steps changed but the base update left
 * the version as it was. Collection reads attach steps in one batched query, but only for export
 * requests, and removal is refused while runs, set items or calling steps still reference the
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Overrides pass through to the wrapped base manager via base calls and add step handling
    /// around them.
    /// </summary>
    public class TestManager : ManagerDecoratorBase<Test, int>, ITestManager
    {
        private readonly ITestStepManager _testStepManager;
        private readonly ITestRepository _testRepository;
        private readonly ITestRunItemsRepository _testRunItemsRepository;
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly ITestStepRepository _testStepRepository;
        /// <summary>
        /// Only IsExportRequest is read, to decide whether collection results carry their steps.
        /// </summary>
        private readonly ZALNETIA.Common.Contracts.ILorbevelRequestContext _requestContext;
        private readonly ITestsForResumeRepository _testsForResumeRepository;

        public TestManager(IManagerContract<Test, int> baseManager, ITestStepManager testStepManager, ITestRepository testRepository, ITestRunItemsRepository testRunItemsRepository, ITestSetItemRepository testSetItemRepository, ITestStepRepository testStepRepository, ILorbevelRequestContext requestContext, ITestsForResumeRepository testsForResumeRepository)
            : base(baseManager)
        {
            _testStepManager = testStepManager;
            _testRepository = testRepository;
            _testRunItemsRepository = testRunItemsRepository;
            _testSetItemRepository = testSetItemRepository;
            _testStepRepository = testStepRepository;
            _requestContext = requestContext;
            _testsForResumeRepository = testsForResumeRepository;
        }
        

        protected override Expression<Func<Test, bool>> Filter
        {
            get { return null; }
        }

        private IEnumerable<TestStep> GetTestSteps(int testId)
        {
            return _testStepManager.GetStepsForTest(testId);
        }

        public override Test Get(int entityId)
        {
            var test = base.Get(entityId);

            // Replaces whatever the base read returned with the steps from the step manager, so
            // the returned test always carries a TestStep array.
            test.TestStep = GetTestSteps(test.Id).ToArray();
            return test;
        }

        public override Test Add(Test entity)
        {
            // The test is saved before its steps so that its generated Id exists to assign to each
            // step.
            var test = base.Add(entity);

            if (entity.TestStep != null && entity.TestStep.Any())
            {
                foreach (var testStep in entity.TestStep)
                {
                    testStep.TestId = test.Id;
                    _testStepManager.Add(testStep);
                }

            }
            // Re-reads through this class's Get so TestStep holds the steps as stored; with three
            // steps supplied, NbrSteps becomes 3.
            test = Get(test.Id);
            test.NbrSteps = test.TestStep.Length;
            return test;
        }
        public override Test Update(Test entity)
        {
            var testId = entity.Id;
            // Loads the stored test with its steps as the baseline for the diff.
            var test = Get(testId);
            // A mutable copy: each stored step is removed from it once matched to an incoming
            // step.
            var testStep = test.TestStep.ToList();
            bool versionUpgradeRequired = false;
            
            // first find steps that were removed from test
            foreach (var removedStep in testStep.Where(x => !(entity.TestStep ?? new TestStep[0]).Select(s => s.Id).Contains(x.Id)))
            {
                // A null incoming TestStep is treated as empty, so every stored step is removed in
                // that case.
                _testStepManager.Remove(removedStep.Id);
                versionUpgradeRequired = true;
            }

            // now find the edited and the new steps
            if (entity.TestStep != null && entity.TestStep.Any())
            {
                foreach (var updatedStep in entity.TestStep)
                {
                    // An Id of 0 marks a step not yet saved.
                    if (updatedStep.Id == 0) // new step
                    {
                        updatedStep.TestId = testId;
                        _testStepManager.Add(updatedStep);
                        versionUpgradeRequired = true;
                    }
                    else // edited step
                    {
                        // Incoming steps with a nonzero Id that match no stored step fall through
                        // here with no call at all.
                        foreach (var step in testStep)
                        {
                            if (step.Id == updatedStep.Id)
                            {
                                // Removing from the list being enumerated is only sound because
                                // every path after this breaks out of the loop at once.
                                testStep.Remove(step);
                                // When Equals reports the step unchanged, no update is sent and
                                // the version is left alone.
                                if (updatedStep.Equals(step)) { break; }

                                _testStepManager.Update(updatedStep);
                                versionUpgradeRequired = true;
                                break;
                            }
                        }
                    }
                }
            }
            var newTest = base.Update(entity);
            // A version is added only when steps changed and the base update did not already move
            // the version; for example, stored version 4, one step deleted, base update still
            // returning 4, leads to AddNewVersion and a fresh read.
            if (versionUpgradeRequired && newTest.Version == test.Version)
            {
                AddNewVersion(newTest.Id, newTest.UpdateUserId);
                // Re-read through the base so the new version is returned; steps are attached just
                // below.
                newTest = base.Get(entity.Id);
            }

            newTest.TestStep = GetTestSteps(newTest.Id).ToArray();

            return newTest;
        }

        public override IEnumerable<Test> GetCollection(Expression<Func<Test, bool>> whereExpression)
        {
            // Every shorter overload forwards to the five-argument one with nulls, so the export
            // check applies to all of them.
            return GetCollection(whereExpression, null, null, null);
        }

        public override IEnumerable<Test> GetCollection(Expression<Func<Test, bool>> whereExpression, IPagingParams queryParams)
        {
            return GetCollection(whereExpression, queryParams, null,null);
        }

        public override IEnumerable<Test> GetCollection(Expression<Func<Test, bool>> whereExpression, IEnumerable<ISortingParams<Test>> sorting)
        {
            return GetCollection(whereExpression, null, sorting, null);
        }

        public override IEnumerable<Test> GetCollection(Expression<Func<Test, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<Test>> sorting)
        {
            return GetCollection(whereExpression, queryParams, sorting, null);
        }

        public override IEnumerable<Test> GetCollection(Expression<Func<Test, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<Test>> sorting, IEnumerable<IFieldParam<Test>> selectFields)
        {
            var tests = base.GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();
            
            // Steps are loaded only for export requests, which keeps ordinary list reads to the
            // single base query.
            if (_requestContext.IsExportRequest)
            {
                SetTestStep(tests);
            }

            return tests;
        }

        public override IEnumerable<Test> GetCollectionTruncated(Expression<Func<Test, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<Test>> sorting, IEnumerable<IFieldParam<Test>> selectFields)
        {
            var tests = base.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields).ToList();

            if (_requestContext.IsExportRequest)
            {
                SetTestStep(tests);
            }

            return tests;
        }

        public override IEnumerable<Test> GetCollectionWithCustomWhere(string customWhere)
        {
            var tests = base.GetCollectionWithCustomWhere(customWhere).ToList();

            if (_requestContext.IsExportRequest)
            {
                SetTestStep(tests);
            }

            return tests;
        }

        /// <summary>
        /// Goes straight to the base overload and does not call SetTestStep, whatever the export
        /// flag says.
        /// </summary>
        public IEnumerable<Test> GetCollectionWithPagingWithoutSteps(Expression<Func<Test, bool>> expression, IPagingParams pagingParams)
        {
            return base.GetCollection(expression, pagingParams).ToList();
        }

        public IEnumerable<Test> GetCollectionWithSteps(Expression<Func<Test, bool>> whereExpression, IPagingParams pagingParams, IEnumerable<ISortingParams<Test>> sorting) 
        {
            var tests = base.GetCollection(whereExpression, pagingParams, sorting).ToList();
            // Attaches steps unconditionally, unlike the export-gated overloads.
            SetTestStep(tests);
            return tests;
        }

        public override void Remove(int entityId)
        {
            // AllowRemove must pass; otherwise nothing is removed and the exception is raised.
            if (AllowRemove(entityId))
            {
                base.Remove(entityId);
            }
            else 
            {
                throw new Exception("This test cannot be deleted, since it is currently part of at least one test set, or it is called from another test, or it was run in the past and deleting it will erase the entire run history.  To remove this test from the view, uncheck the <b>Is Active</b> check box on the Edit screen.");
            }
        }

        public void AddNewVersion(int testId, int updateUserId)
        {
            _testRepository.AddNewVersion(testId, updateUserId);
        }

        public IEnumerable<TestForResume> GetTestsForResume(int[] testsIds)
        {
            return _testsForResumeRepository.GetTestsForResume(testsIds);
        }

        public bool AllowRemove(int entityId)
        {
            // Checks run in order and stop at the first reference found: run history, then set
            // membership, then steps calling this test.
            if (_testRunItemsRepository.Count(x => x.TestId == entityId) > 0) { return false; }
            if (_testSetItemRepository.Count(x => x.TestId == entityId) > 0) { return false; }
            if (_testStepRepository.Count(x => x.CallToTestId == entityId) > 0) { return false; }
            
            return true;
        }

        /// <summary>
        /// Narrows the candidate ids through the same three references as AllowRemove, but with one
        /// grouped query per source; for example, [1,2,3] with runs on 2 becomes [1,3], a set item
        /// on 3 leaves [1], and with no calling steps [1] is returned.
        /// </summary>
        public int[] FindEntitiesThatCanBeDeleted(int[] entityIds)
        {
            // The Id of each returned entry is taken as a referenced test id and excluded below.
            var nonDeletedEntityIds = _testRunItemsRepository.GetCountsOfEntitiesById("TestId", x => entityIds.Contains(x.TestId));
            if (nonDeletedEntityIds.Any())
            {
                var ids = nonDeletedEntityIds.Select(x => x.Id);
                entityIds = entityIds.Except(ids).ToArray();
            }
            // Returns early with an empty array so no further queries run once every candidate is
            // excluded.
            if (!entityIds.Any())
            {
                return entityIds;
            }

            // This lambda reads the already narrowed entityIds, so ids excluded in the previous
            // step are not queried again.
            nonDeletedEntityIds = _testSetItemRepository.GetCountsOfEntitiesById("TestId", x => entityIds.Contains(x.TestId));
            if (nonDeletedEntityIds.Any())
            {
                var ids = nonDeletedEntityIds.Select(x => x.Id);
                entityIds = entityIds.Except(ids).ToArray();
            }
            if (!entityIds.Any())
            {
                return entityIds;
            }

            nonDeletedEntityIds = _testStepRepository.GetCountsOfEntitiesById("CallToTestId", x => entityIds.Contains(x.CallToTestId));
            if (nonDeletedEntityIds.Any())
            {
                var ids = nonDeletedEntityIds.Select(x => x.Id);
                entityIds = entityIds.Except(ids).ToArray();
            }

            return entityIds;
        }

        private void SetTestStep(List<Test> tests)
        {
            // Only tests whose NbrSteps is above zero are included in the batched step query; the
            // others still end up with an empty TestStep array.
            int[] testsIdsWithSteps = (from x in tests where x.NbrSteps > 0 select x.Id).ToArray();
            // One query fetches the steps for all listed tests, which are then split per test in
            // memory.
            List<TestStep> teststeps = _testStepManager.GetCollection(s => testsIdsWithSteps.Contains(s.TestId)).ToList();
            foreach (var test in tests)
            {
                test.TestStep = teststeps.Where(s => s.TestId == test.Id).ToArray();
                if (test.TestStep.Any())
                {
                    // Steps are ordered by Seq, since the batched query gives no order per test.
                    test.TestStep = test.TestStep.OrderBy(x => x.Seq).ToArray();
                }
            }
        }
        

    }
}
