/*
 * Serves a paged list of test runs and, before mapping them to response DTOs, rewrites each run's
 * automation fields by substituting parameters. Get pages the runs through the manager, then
 * ProcessAutomations bulk-loads the referenced test sets, their active set items and the tests so
 * that later lookups are done in memory. Runs tied to a test set get up to three substitution
 * passes per run item; runs without a set get one pass using the run's values over the test's
 * definitions. The Automation objects are changed in place, so the mapper sees the substituted
 * strings.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack;
using AlmeVia.AutomationService.DTO.V2.TestRun;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.AutomationService
{
    public class TestRunService : AutomationServiceBase
    {
        private readonly IAutomationTestRunManager _manager;
        private readonly ITestSetRepository _testSetRepository;
        private readonly ITestRepository _testRepository;
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        public TestRunService(
            IDtoMapper mapper,
            IAutomationSecurityByRequestProvider securityByRequestProvider,
            IPagingParamsFactory pagingParamsFactory, IAutomationTestRunManager manager,
            ILorbevelRequestContext lorbevelRequestContext, ITestSetRepository testSetRepository, ITestRepository testRepository, ITestSetItemRepository testSetItemRepository) : base(
            securityByRequestProvider, lorbevelRequestContext)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _manager = manager;
            _testSetRepository = testSetRepository;
            _testRepository = testRepository;
            _testSetItemRepository = testSetItemRepository;
            _mapper = mapper.CheckNullDependency();
        }

        public virtual CollectionResponseBase<ResponseSingleRunV2> Get(RequestRunsAllV2 requestRuns)
        {
            return ExecuteRequest(requestRuns, r =>
            {
                // totalCount comes from a separate Count call over all runs, not from the size of
                // the returned page, so the response can report the full total alongside the page.
                var testRuns = GetAllRunsWithPaging(r, out IPagingParams pagingParams, out var totalCount).ToList();

                // Must run before mapping, because the mapper reads the automation fields that
                // this step rewrites.
                ProcessAutomations(testRuns);

                return _mapper.MapToResponse<ResponseSingleRunV2, TestRun>(
                    testRuns,
                    pagingParams, totalCount);
            });
        }

        private IEnumerable<TestRun> GetAllRunsWithPaging(DTO.Common.TestRun.RequestRunsAllBase r, out IPagingParams pagingParams, out int totalCount)
        {
            // Offset and limit from the request become the paging parameters that are passed to
            // GetAll and also handed back to the caller for the response.
            pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
            var res = _manager.GetAll(pagingParams);

            totalCount = _manager.Count();

            return res;
        }

        private void ProcessAutomations(List<TestRun> testRuns)
		{
            // A TestSetId above zero marks a run started from a test set; Distinct keeps the id
            // array that the repository filters with small.
            var runsSetsIds = testRuns.Where(x => x.TestSetId > 0).Select(x => x.TestSetId).Distinct().ToArray();
            var testSets = _testSetRepository.GetCollection(x => runsSetsIds.Contains(x.Id)).ToList();
            // Only active set items are loaded, so a run item whose test is only in an inactive
            // set item finds no setItem below and skips the first two passes.
            var allSetItems = _testSetItemRepository.GetCollection(x => runsSetsIds.Contains(x.TestSetId) && x.IsActive).ToList();

            // Test ids are gathered from the items of every run, set-based or not; runs with null
            // or empty TestRunItems contribute nothing.
            var runsItemsTestsIds = testRuns.Where(x => x.TestRunItems?.Any()==true).SelectMany(x => x.TestRunItems).Select(x => x.TestId).Distinct().ToArray();
            var tests = _testRepository.GetCollection(x => runsItemsTestsIds.Contains(x.Id)).ToList();

            foreach (var testRun in testRuns)
            {
	            // Runs without items are left untouched.
	            if (testRun.TestRunItems?.Any() == true)
	            {
		            var testRunParams = testRun.TestRunParams;

		            if (testRun.TestSetId > 0)//testSet
		            {
			            var setItems = allSetItems.Where(x => x.TestSetId == testRun.TestSetId).ToList();
			            foreach (var runItem in testRun.TestRunItems)
			            {
				            // If a set lists the same test more than once, only the first active
				            // item's parameters are used.
				            var setItem = setItems.FirstOrDefault(x =>
					                    x.TestId == runItem.TestId);
				            var test = tests.FirstOrDefault(x => x.Id == runItem.TestId);
				            if (setItem != null && test != null)
				            {
					            if (runItem.Automations?.Any() == true)
					            {
						            // The set item's key/value pairs are used twice: as values to
						            // substitute here, and as definitions with defaults for the
						            // run-level pass; both are null when the item has no
						            // parameters.
						            var setParams = setItem.TestSetItemParams?.Select(x => new TestParameterValue
						            {
							            Name = x.Key, Value = x.Value
						            }).ToList();
						            var set = setItem.TestSetItemParams?.Select(x => new TestParameterDefinition
						            {
							            Name = x.Key, DefaultValue = x.Value
						            }).ToList();

						            var automations = runItem.Automations.ToList();
						            // First pass: set item values resolved against the test's own
						            // parameter definitions.
						            ReplaceAutomationsParams(automations, setParams, test.TestParams?.ToList());

						            // Second pass: run values against the set item's definitions.
						            // A fresh ToList still holds the same Automation objects, so
						            // this pass works on the strings the first pass already
						            // rewrote.
						            ReplaceAutomationsParams(runItem.Automations.ToList(), testRunParams, set);
					            }
				            }
			            }


			            var setById = testSets.FirstOrDefault(x => x.Id == testRun.TestSetId);
			            // Because tests only holds tests referenced by run items, this keeps tests
			            // that appear both in this run and in the set's active items.
			            var testsBySetId = tests.Where(x => setItems.Select(s => s.TestId).Contains(x.Id)).ToList();
			            if (setById != null)
			            {
				            // Third pass for every run item with automations, whether or not the
				            // first loop matched it, and only when the set record itself was
				            // found.
				            ReplaceAutomationsParametersByTestSet(testRun.TestRunItems.ToList(), setById, setItems, testsBySetId, testRunParams);
			            }
		            }
		            else//test
		            {
			            foreach (var runItem in testRun.TestRunItems)
			            {
				            var test = tests.FirstOrDefault(x => x.Id == runItem.TestId);
				            if (test != null)
				            {
					            // Runs without a set get a single pass: run values against the
					            // test's definitions.
					            if (runItem?.Automations?.Any() == true)
					            {
						            var automations = runItem.Automations.ToList();
						            ReplaceAutomationsParams(automations, testRunParams, test.TestParams?.ToList());
					            }
				            }
			            }
		            }
	            }
            }
        }

        private void ReplaceAutomationsParametersByTestSet(List<TestRunItem> testRunItems,  TestSet testSet, List<TestSetItem> setItems, List<Test> setTests, List<TestParameterValue> parameters)
		{
			// A null or empty item list returns without doing anything.
			if (testRunItems?.Any() != true)
            {
                return;
            }

            foreach (var runItem in testRunItems)
            {
                if (runItem?.Automations?.Any() == true)
                {
                    // Parameters are rebuilt per run item from the set, its items and its tests
                    // for that item's TestId.
                    var set = TestParamsHelper.GetTestSetParams(testSet, setItems,  setTests, runItem.TestId);

                    var automations = runItem.Automations.ToList();
                    ReplaceAutomationsParams(automations, parameters, set);
                }
            }
        }

        /// <summary>
        /// Each of the six string fields goes through the same substitution and is overwritten with
        /// the result.
        /// </summary>
        private void ReplaceAutomationsParams(List<Automation> automations, List<TestParameterValue> paramsValues, List<TestParameterDefinition> paramsDefinition)
		{
            foreach (var automation in automations)
            {
                automation.EntryPoint = TestParamsHelper.ReplaceRunResultParams(
                    automation.EntryPoint, paramsValues,
                    paramsDefinition);

                automation.StartClass = TestParamsHelper.ReplaceRunResultParams(
                    automation.StartClass, paramsValues,
                    paramsDefinition);

                automation.TestFixture = TestParamsHelper.ReplaceRunResultParams(
                    automation.TestFixture, paramsValues,
                    paramsDefinition);

                automation.TestSuite = TestParamsHelper.ReplaceRunResultParams(
                    automation.TestSuite, paramsValues,
                    paramsDefinition);

                automation.TestCase = TestParamsHelper.ReplaceRunResultParams(
                    automation.TestCase, paramsValues,
                    paramsDefinition);

                automation.CustomArgs = TestParamsHelper.ReplaceRunResultParams(
                    automation.CustomArgs, paramsValues,
                    paramsDefinition);
            }
        }
    }
}
