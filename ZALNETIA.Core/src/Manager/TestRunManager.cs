/*
 * Manages test runs on top of the base manager. Reads attach each run's items and its continue,
 * restart and view flags. New runs are built from one test or a whole test set by expanding steps,
 * nested Call To Test steps and token iterations into run items and results. Active runs are kept
 * in line with later test set edits. Creation flows CreateRun → CreateRunByTest or
 * CreateRunByTestSet → CreateTestRunItem → CreateTestRunResults → SaveTestRunItems; set sync flows
 * UpdateRunsByTestSet → UpdateTestRunByTestSet → UpdateRunItemsFromTestSet (in-memory merge) →
 * UpdateRunItems (persist). State changes invalidate the repository cache, and the shared request
 * context is read for user, project and department and is rewritten in places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager
{
	/// <summary>
	/// The <see cref="ITestRunManager"/> interface implementation
	/// </summary>
	public class TestRunManager : ManagerDecoratorBase<TestRun, int>, ITestRunManager
	{
		/// <summary>
		/// These collaborators are held for the manager's lifetime. Only _bizLogic and
		/// _domainValidator are null-checked before use, so those two may be absent.
		/// </summary>
		private readonly ITestRunItemManager _testRunItemManager;
		private readonly ITestRunResultManager _testRunResultManager;
		private readonly IAttachmentManager _attachmentManager;
		private readonly ITestRunsRepository _testRunsRepository;
		private readonly INotificationSender _notificationSender;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly ITestSetManager _testSetManager;
		private readonly ITestSetItemManager _testSetItemManager;
		private readonly ITestStepManager _testStepManager;
		private readonly ITokensRepository _tokensRepository;
		private readonly ICustomFieldManager _customFieldManager;
		private readonly IAuditNewManager _auditManager;
		private readonly IPreferenceManager _preferenceManager;
		private readonly IMetadataManager _metadataManager;
		private readonly IBizLogic<TestRun> _bizLogic;
		private readonly IDomainValidator<TestRun> _domainValidator;
		private readonly ITestRepository _testRepository;
		private readonly IQacRepositoryCache _qacRepositoryCache;
		private readonly ITestRunItemsRepository _testRunItemsRepository;
		private readonly ITestRunResultRepository _testRunResultRepository;
		private readonly ILinkedItemRepository _linkedItemRepository;
		private readonly ICustomFieldValuesRepository _customFieldValuesRepository;
		private readonly ITestSetItemRepository _testSetItemRepository;
		private readonly ITestStepRepository _testStepRepository;
		private readonly INotificationSendContext _notificationSendContext;

		public TestRunManager(IManagerContract<TestRun, int> baseManager, ITestRunItemManager testRunItemManager, ITestRunResultManager testRunResultManager, 
			IAttachmentManager attachmentManager, ITestRunsRepository testRunsRepository, INotificationSender notificationSender, ILorbevelRequestContext requestContext, 
			ITestSetManager testSetManager, ITestSetItemManager testSetItemManager, ITestStepManager testStepManager, ITokensRepository tokensRepository, ICustomFieldManager customFieldManager, 
			IAuditNewManager auditManager, IPreferenceManager preferenceManager, IMetadataManager metadataManager, IBizLogic<TestRun> bizLogic, IDomainValidator<TestRun> domainValidator, ITestRepository testRepository,
			IQacRepositoryCache qacRepositoryCache, ITestRunItemsRepository testRunItemsRepository, ITestRunResultRepository testRunResultRepository, ILinkedItemRepository linkedItemRepository,
			ICustomFieldValuesRepository customFieldValuesRepository, ITestSetItemRepository testSetItemRepository, ITestStepRepository testStepRepository, INotificationSendContext notificationSendContext) : base(baseManager)
		{
			_testRunItemManager = testRunItemManager;
			_testRunResultManager = testRunResultManager;
			_attachmentManager = attachmentManager;
			_testRunsRepository = testRunsRepository;
			_notificationSender = notificationSender;
			_requestContext = requestContext;
			_testSetManager = testSetManager;
			_testStepManager = testStepManager;
			_tokensRepository = tokensRepository;
			_customFieldManager = customFieldManager;
			_auditManager = auditManager;
			_preferenceManager = preferenceManager;
			_metadataManager = metadataManager;
			_bizLogic = bizLogic;
			_domainValidator = domainValidator;
			_testRepository = testRepository;
			_qacRepositoryCache = qacRepositoryCache;
			_testRunItemsRepository = testRunItemsRepository;
			_testRunResultRepository = testRunResultRepository;
			_linkedItemRepository = linkedItemRepository;
			_customFieldValuesRepository = customFieldValuesRepository;
			_testSetItemRepository = testSetItemRepository;
			_testStepRepository = testStepRepository;
			_notificationSendContext = notificationSendContext;
			_testSetItemManager = testSetItemManager;
		}

		protected override System.Linq.Expressions.Expression<Func<TestRun, bool>> Filter { get; }

		/// <summary>
		/// Each GetCollection overload defers the query to the decorated base manager and then
		/// enriches the returned runs in place, so every caller receives runs with TestRunItems and
		/// the Allow* flags filled.
		/// </summary>
		public override IEnumerable<TestRun> GetCollection(System.Linq.Expressions.Expression<Func<TestRun, bool>> whereExpression)
		{
			var testRuns = base.GetCollection(whereExpression);
			SetAllowanceAndItemsForTestRun(testRuns);
			return testRuns;
		}

		public override IEnumerable<TestRun> GetCollection(System.Linq.Expressions.Expression<Func<TestRun, bool>> whereExpression, IPagingParams queryParams)
		{
			var testRuns = base.GetCollection(whereExpression, queryParams);
			SetAllowanceAndItemsForTestRun(testRuns);
			return testRuns;
		}

		/// <summary>
        /// Gets all test runs
		/// </summary>
		/// <param name="whereExpression"></param>
		/// <param name="sorting"></param>
		/// <returns>
		/// The list of test runs
		/// </returns>
		public override IEnumerable<TestRun> GetCollection(System.Linq.Expressions.Expression<Func<TestRun, bool>> whereExpression,
			IEnumerable<ISortingParams<TestRun>> sorting)
		{
			var testRuns = base.GetCollection(whereExpression, sorting);
			SetAllowanceAndItemsForTestRun(testRuns);
			return testRuns;
		}

		public override IEnumerable<TestRun> GetCollection(System.Linq.Expressions.Expression<Func<TestRun, bool>> whereExpression, IPagingParams queryParams,
			IEnumerable<ISortingParams<TestRun>> sorting)
		{
			var testRuns = base.GetCollection(whereExpression, queryParams, sorting);
			SetAllowanceAndItemsForTestRun(testRuns);
			return testRuns;
		}

		public override IEnumerable<TestRun> GetCollection(System.Linq.Expressions.Expression<Func<TestRun, bool>> whereExpression, IPagingParams queryParams,
			IEnumerable<ISortingParams<TestRun>> sorting, IEnumerable<IFieldParam<TestRun>> selectFields)
		{
			// Materialising with ToList means the enrichment pass and the caller work on the same
			// list instance.
			var testRuns = base.GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();
			SetAllowanceAndItemsForTestRun(testRuns);
			return testRuns;
		}
		
		public override IEnumerable<TestRun> GetCollectionTruncated(System.Linq.Expressions.Expression<Func<TestRun, bool>> whereExpression, IPagingParams queryParams,
			IEnumerable<ISortingParams<TestRun>> sorting, IEnumerable<IFieldParam<TestRun>> selectFields)
		{
			var testRuns = base.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields).ToList();
			SetAllowanceAndItemsForTestRun(testRuns);
			return testRuns;
		}

		/// <summary>
		/// Loads the items for all given runs in one query instead of one query per run, then
		/// distributes them in memory.
		/// </summary>
		private void SetAllowanceAndItemsForTestRun(IEnumerable<TestRun> testRuns)
		{
			var arrayTestRunItemIds = testRuns.Select(t => t.Id).ToArray();
			// The item query filters by run ID only. Project filtering happens per run in the loop
			// below.
			var testRunItems = _testRunItemManager.GetCollection(s => arrayTestRunItemIds.Contains(s.TestRunId)).ToList();
			foreach (var test in testRuns)
			{
				// Items must match both run ID and project, so an item whose ProjectId differs
				// from its run's is not attached.
				test.TestRunItems = testRunItems.Where(s => s.TestRunId == test.Id && s.ProjectId == test.ProjectId).ToArray();
				// The three allowance flags depend only on the run's status code and are computed
				// by the item manager.
				_testRunItemManager.GetAllowance(test.StatusCode, out var allowContinueRun, out var allowRestartRun, out var allowViewRun);
				test.AllowContinueRun = allowContinueRun;
				test.AllowRestartRun = allowRestartRun;
				test.AllowViewRun = allowViewRun;
			}
		}

		/// <summary>
		/// Gets a test run
		/// </summary>
		/// <param name="runId"></param>
		/// <param name="projId"></param>
		/// <returns>
		/// The test run object
		/// </returns>
		public TestRun GetViewRun(int runId, int projId)
		{
			// Reads straight from the repository, so the returned run has no TestRunItems or
			// Allow* flags set by this class. Returns null when no run matches the ID within the
			// project.
			return _testRunsRepository.GetCollection(x => x.Id == runId && x.ProjectId == projId).FirstOrDefault();
		}

		/// <summary>
		/// StartRun, StopRun and ResetTime share one pattern: confirm the run exists in the
		/// project, change it in the repository, drop its cache entry, then broadcast an "Update"
		/// notification.
		/// </summary>
		public void StartRun(int testRunId, int projId)
		{
			// The null IPagingParams cast selects the two-argument GetCollection overload. The
			// lookup also attaches items, although only the ID is used afterwards.
			var testRun = GetCollection(x => x.Id == testRunId && x.ProjectId == projId, (IPagingParams)null).FirstOrDefault();
			if (testRun == null)
				throw new Exception($"The test run with the ID '{testRunId}' was not found.");

			// Only the repository changes state here. Invalidation must follow so later reads do
			// not serve the pre-start run from cache.
			_testRunsRepository.StartRun(testRun.Id);
			_qacRepositoryCache.Invalidate("TestRuns", projId, testRun.Id.ToString());
			// Each notification gets a fresh GUID. The sender token and sequential flag are taken
			// from the current send context.
			_notificationSender.SendNotification(projId, "TestRuns", testRun.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
		}

		public void StopRun(int testRunId, int projId)
		{
			var testRun = GetCollection(x => x.Id == testRunId && x.ProjectId == projId, (IPagingParams)null).FirstOrDefault();
			if (testRun == null)
				throw new Exception($"The test run with the ID '{testRunId}' was not found.");

			_testRunsRepository.StopRun(testRun.Id);
			_qacRepositoryCache.Invalidate("TestRuns", projId, testRun.Id.ToString());
			_notificationSender.SendNotification(projId, "TestRuns", testRun.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
		}

		public void ResetTime(int testRunId, int projId)
		{
			var testRun = GetCollection(x => x.Id == testRunId && x.ProjectId == projId, (IPagingParams)null).FirstOrDefault();
			if (testRun == null)
				throw new Exception($"The test run with the ID '{testRunId}' was not found.");

			_testRunsRepository.ResetTime(testRun.Id);
			_qacRepositoryCache.Invalidate("TestRuns", projId, testRun.Id.ToString());
			_notificationSender.SendNotification(projId, "TestRuns", testRun.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
		}

		/// <summary>
		/// Update test run by using SP
		/// </summary>
		/// <param name="testRunId"></param>
		/// <param name="status"></param>
		/// <param name="updateUserId"></param>
		public void UpdateRunStatus(int testRunId, string status, int updateUserId)
		{
			// The run is captured before the update so PostProcess can compare the old state with
			// the new. The run must exist, because its ProjectId is read below.
			var oldTestRun = Get(testRunId);

			// The status is written first. The second call then recalculates the run's stored
			// aggregates from its current data.
			_testRunsRepository.UpdateRunStatus(testRunId, status, updateUserId);
			_testRunsRepository.UpdateTestRunsByTestRun(testRunId);

			_qacRepositoryCache.Invalidate("TestRuns", oldTestRun.ProjectId, oldTestRun.Id.ToString()); //clean cache
			// Passing null as the key clears every cached Tests entry of the project, not just one
			// test.
			_qacRepositoryCache.Invalidate("Tests", oldTestRun.ProjectId, null); //clean cache

			// The run is reloaded from the repository, not through Get, so PostProcess sees the
			// values just written.
			var newTestRun = _testRunsRepository.Get(testRunId);
			if (_bizLogic != null) _bizLogic.PostProcess(newTestRun, oldTestRun);
		}

		public void UpdateTestRunByTestRun(int testRunId)
		{
			_testRunsRepository.UpdateTestRunsByTestRun(testRunId);
		}

		/// <summary>
		/// Builds a JSON description of the Test custom fields that the project and department
		/// preferences expose on test runs, and stores it on the run.
		/// </summary>
		public void UpdateCustomFieldsDefinition(int testRunId, int projectId, int deptId)
		{
			var testRun = Get(testRunId);

			var testCfs = _customFieldManager.GetCustomFields(EntityCode.Test);
			// These are custom field numbers. When none are configured the method returns early
			// and the run's existing definition stays untouched.
			var testRunCustoms = _preferenceManager.GetTestCustomsInTestRun(projectId, deptId); //custom fields assigned to Test Run
			if (testRunCustoms.Length == 0) return;

			var testRunRequiredCustoms = _preferenceManager.GetTestCustomsRequiredInTestRun(projectId, deptId);
			// Grid metadata is matched to a field by the name "Custom" plus its number, e.g. field
			// number 3 looks up the metadata named "Custom3".
			var gridCustoms = _metadataManager.GetCollection(x => x.EntityCode == EntityCode.Test.ToString() && x.Name.StartsWith("Custom") && x.ProjectId == projectId).ToList();
			// The rich text setting is read for the request's department, not for the deptId
			// argument.
			var isRteEnabled = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Test, _requestContext.DeptId);

			testRun.CustomFieldsDefinition = JsonSerializer.SerializeToString(testCfs.Where(x => testRunCustoms.Contains(x.Number)).Select(x =>
			{
				var grid = gridCustoms.FirstOrDefault(g => g.Name == $"Custom{x.Number}");

				if (grid != null)
				{
					// TextBox and Stringbuilder grid types are turned into Label always when rich
					// text is off, and when it is on only for captions containing an underscore.
					// This mutates the metadata object in gridCustoms.
					if (!isRteEnabled)
					{
						if (grid.FieldType == FieldTypes.TextBox.ToString() || grid.FieldType == FieldTypes.Stringbuilder.ToString()) grid.FieldType = FieldTypes.Label.ToString();
					}
					else if (grid.Name.StartsWith("Custom") && grid.Caption.Contains("_"))
					{
						if (grid.FieldType == FieldTypes.TextBox.ToString() || grid.FieldType == FieldTypes.Stringbuilder.ToString()) grid.FieldType = FieldTypes.Label.ToString();
					}
				}

				// FieldType comes from grid metadata and stays null when none matches.
				// CustomFieldType comes from the custom field itself.
				return new TestRunCustomFieldDefinition
				{
					ColName = $"Custom{x.Number}",
					Number = x.Number,
					Caption = x.Name,
					FieldType = grid?.FieldType,
					CustomFieldType = x.FieldType,
					FieldSize = x.FieldSize,
					IsRequired = testRunRequiredCustoms.Contains(x.Number) //custom field should be required
				};
			}));

			// Persists the serialised definition through the manager's Update path.
			Update(testRun);
		}

		public TestRun GetRunningTestRunByTestId(int testId, int testConfigId, int releaseId, int userId, int projId)
		{
			// Finds runs holding an unfinished item for this test that does not belong to a test
			// set, i.e. standalone runs of the test.
			var runItem = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.TestId == testId && x.ProjectId == projId && x.DateFinished == null && x.TestSetId == null).Select(r => r.TestRunId).ToArray();
			if (runItem.Length == 0) return null;

			// A zero releaseId matches runs with release 0 or null. A zero testConfigId matches
			// only a null config. The run must also be created by the user and be in an active
			// status. Returns null when nothing matches.
			var testRun = GetCollection(x => runItem.Contains(x.Id) &&
				((releaseId != 0 && x.ReleaseId == releaseId) || (releaseId == 0 && (x.ReleaseId == 0 || x.ReleaseId == null))) &&
				((testConfigId != 0 && x.TestConfigId == testConfigId) || (testConfigId == 0 && x.TestConfigId == null)) &&
				x.CreateUserId == userId &&
				(x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress" || x.StatusCode == "Paused")).FirstOrDefault();

			return testRun;
		}

		/// <summary>
		/// Restarts a run in one of two ways. A run not in "awaiting run" or "in progress" is
		/// cloned into a new run carrying its items. An active run is reset in place. Either way,
		/// results are re-linked and result attachments are cloned onto the new results.
		/// </summary>
		public TestRun RestartRun(int testRunId, int userId, int? releaseId, bool updateTestRun)
		{
			// The run must exist; its StatusCode is lowercased without a null check.
			var testRun = Get(testRunId);
			var runItems = _testRunItemManager.GetCollectionWithChildEntities(x => x.TestRunId == testRunId).ToList();
			// The flag is computed before any status change below, so it reflects the run's
			// original state.
			var updateTestRunProps = testRun.StatusCode.ToLower() != "awaiting run"
									 && testRun.StatusCode.ToLower() != "in progress";
			// Dates, run time and status are reset only when some item failed. The executing user
			// is replaced in both branches.
			if (runItems.Any(x => string.Equals(x.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase)))
			{
				testRun.DateStarted = DateTime.Now;
				testRun.DateFinished = DateTime.MinValue;
				testRun.RunTime = 0;
				testRun.StatusCode = "Awaiting Run";
				testRun.CreateUserId = userId; //replaces Executed by with current user
			}
			else
			{
				testRun.CreateUserId = userId; //replaces Executed by with current user
			}

			// A null or non-positive releaseId keeps the existing release.
			if (releaseId > 0) testRun.ReleaseId = releaseId;

			int newRunId;
			TestRun newTestRun;

			if (updateTestRunProps)
			{
				// Failed items become awaiting
				testRun.NbrAwaitingRun += testRun.NbrFailed;
				// Example: with 3 awaiting and 2 failed, the clone starts with 5 awaiting and 0
				// failed, matching the failed items reset below.
				testRun.NbrFailed = 0;
				// Create new test run.
				newTestRun = Add(testRun);
				// Adding the modified run creates a new record. Its ID is used from here on to
				// locate the new items and results.
				newRunId = newTestRun.Id;
				// FKId is rewritten only when the request context already had one, so later
				// context users point at the clone.
				if (_requestContext.FKId.HasValue) _requestContext.FKId = newRunId; //set new Ids of cloned TestRun

				// Clean the results to start from the scratch
				foreach (var ri in runItems)
				{
					// The loaded items are moved to the new run and added again as new rows,
					// leaving the old run's items in place. Only failed items and their results
					// are reset to "Awaiting Run".
					ri.TestRunId = newTestRun.Id; // Replace id of old run to newly created
					if (ri.StatusCode.ToLower() == "failed")
					{
						ri.StatusCode = "Awaiting Run";
						foreach (var result in ri.TestRunResults)
						{
							result.StatusCode = "Awaiting Run";
						}
						ri.DateStarted = null;
						ri.DateFinished = null;
						ri.RunTime = 0;
					}
				}
				_testRunItemManager.Add(runItems.ToArray());
			}
			else
			{
				// Count awaiting runs
				testRun.NbrAwaitingRun = runItems.Count(x => x.StatusCode.ToLower() != "passed");
				// Every non-passed item, including blocked and failed ones, counts as awaiting.
				// Example: items passed, failed, blocked give NbrAwaitingRun = 2.
				testRun.NbrBlocked = 0;
				testRun.NbrFailed = 0;
				Update(testRun);
				newTestRun = testRun;
				newRunId = newTestRun.Id;

				// Clean the results to start from the scratch
				foreach (var ri in runItems)
				{
					if (ri.StatusCode.ToLower() != "passed")
					{
						ri.StatusCode = "Awaiting Run";
						foreach (var result in ri.TestRunResults)
						{
							result.StatusCode = "Awaiting Run";
						}
						ri.DateStarted = null;
						ri.DateFinished = null;
						ri.RunTime = 0;
					}
				}
				// Only the items are updated here. Their results are written through the
				// repository after the items are reloaded below.
				_testRunItemManager.Update(runItems.ToArray());
			}

			// Get test run items of new TestRun
			var newTestRunItem = _testRunItemManager.GetCollection(x => x.TestRunId == newRunId).ToList();

			// Pairs reloaded items with the originals purely by list index, so the reload must
			// return items in the same order as runItems. Each original result set is re-pointed
			// at the item in the same position.
			var newTestRunResults = new List<TestRunResult>();
			for (var i = 0; i < newTestRunItem.Count; i++)
			{
				var newTestRunItems = newTestRunItem[i];
				var oldTestRunResults = runItems[i];

				foreach (var old in oldTestRunResults.TestRunResults)
				{
					old.TestRunItemId = newTestRunItems.Id;
				}
				newTestRunResults.AddRange(oldTestRunResults.TestRunResults);
			}

			// Results are written in one batch after all have been re-pointed.
			_testRunResultRepository.Add(newTestRunResults);

			// Get once again test run items of new TestRun in order to obtain correct IDs of test run results
			newTestRunItem = _testRunItemManager.GetCollectionWithChildEntities(x => x.TestRunId == newRunId).ToList();

			// Copy Attachment
			_requestContext.EntityCode = EntityCode.TestRun;
			// The context points at the old run while attachments are read, because attachments
			// are looked up by the old result IDs.
			_requestContext.FKId = testRunId;

			// Every result ID of each old run item is used to look attachments up, so
			// attachments on all results are found and cloned.
			var attachments = _attachmentManager.GetCollection(x => x.EntityCode == EntityCode.TestRunResult.ToString() && runItems.SelectMany(ri => ri.TestRunResults.Select(rr => rr.Id)).Contains(x.FKId)).ToList();

			// Items and their results are matched by index again, old to new. This relies on each
			// reloaded item having its results in the same order and at least as many as the
			// original.
			for (var i = 0; i < newTestRunItem.Count; i++)
			{
				var newItem = newTestRunItem[i];
				var oldItem = runItems[i];

				for (var j = 0; j < oldItem.TestRunResults.Length; j++)
				{
					var newResult = newItem.TestRunResults[j];
					var oldResult = oldItem.TestRunResults[j];

					foreach (var attachment in attachments.Where(x => x.FKId == oldResult.Id))
					{
						// The context entity code is switched to TestRunResult before each clone,
						// so the clone operation sees the result entity.
						_requestContext.EntityCode = EntityCode.TestRunResult;
						_attachmentManager.CloneAttachment(attachment.Id, newResult.Id, EntityCode.TestRunResult);
					}
				}
			}

			// With updateTestRun set, the new run is re-synchronised with its test set even if
			// completed, and the run is reloaded so the caller gets the recalculated values.
			if (updateTestRun)
			{
				UpdateTestRunByTestSet(newTestRun, _requestContext.ProjId, true); //in order to recalc Test Run Custom Fields definition
				return Get(newTestRun.Id);
			}

			return newTestRun;
		}

		/// <summary>
		/// Renumbers items 1..n in their current list order. Example: three items end up 1, 2, 3
		/// whatever numbers they had. The merge below relies on this to keep SequenceNumber equal
		/// to list position plus one.
		/// </summary>
		private void RecalculateItemsSeq(List<TestRunItem> testRunItems)
		{
			var nextSeq = 1;

			foreach (var item in testRunItems)
			{
				item.SequenceNumber = nextSeq;
				nextSeq++;
			}
		}

		/// <summary>
		/// Merges a run's items with its test set's current items in memory and returns the merged
		/// list without saving it. UpdateRunItems persists it.
		/// </summary>
		public IEnumerable<TestRunItem> UpdateRunItemsFromTestSet(int testRunId, List<TestParameterValue> parameters, bool updateCompletedRun)
		{
			// Get must return the run; its status and TestSetId are read without a null check.
			var testRun = Get(testRunId);

			// A run with no items cannot be merged and throws rather than being rebuilt from the
			// set.
			var testRunItems = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.TestRunId == testRunId)?.ToList();
			if (testRunItems == null || !testRunItems.Any())
				throw new Exception("The test run has no run items");
			var testRunItemsIds = testRunItems.Select(x => x.Id).ToArray();
			var testRunResults = _testRunResultRepository
				.GetCollection(x => testRunItemsIds.Contains(x.TestRunItemId)).ToList();

			// Ordering by SequenceNumber lets the cursor searches below find the next item by
			// number.
			testRunItems = testRunItems.OrderBy(x => x.SequenceNumber).ToList();

			// Runs in blocked, passed or failed status are refused unless updateCompletedRun is
			// set, which RestartRun passes.
			if (!updateCompletedRun)
			{
				if (testRun.StatusCode.ToLower() == "blocked" || testRun.StatusCode.ToLower() == "passed" || testRun.StatusCode.ToLower() == "failed")
				{
					throw new Exception("Unable to update the test run. The test run has already completed and cannot be edited");
				}
			}
			// A TestSetId of 0 means a single-test run, which has no set to merge with.
			if (testRun.TestSetId == 0)
			{
				throw new Exception("Unable to update the test run. The test run has no test set associated with it");
			}
			var maxDepthOfCallToTestCalls = _preferenceManager.GetCallToTestMaxDepth(_requestContext.UserId, _requestContext.DeptId);
			var testSet = _testSetManager.Get(testRun.TestSetId);

			// Set items are processed in Seq order. An empty set returns null, which
			// UpdateTestRunByTestSet treats as nothing to update.
			var setItems = _testSetItemManager.GetCollectionWithManualSettingFKId(testSet.Id).OrderBy(x => x.Seq).ToList();
			if (!setItems.Any())
			{
				return null;
			}
			var testSetTests = _testSetManager.GetTestSetTests(testSet.Id).ToList();

			// Steps for every test in the set are loaded once here. CreateTestRunItem filters them
			// per test.
			var testSetSteps = _testStepManager.GetCollection(x => testSetTests.Select(tst => tst.Id).Contains(x.TestId)).ToList();

			// setSeq and runSeq are cursors holding the last processed Seq and SequenceNumber. A
			// value of -1 marks a side as exhausted, and the loop stops once both are -1.
			var setSeq = 0;
			var runSeq = 0;

			// When any test appears twice in the set or in the run, items are matched strictly by
			// position. The reorder-by-test step below would otherwise pull the wrong duplicate
			// forward.
			var isReplaceUsed = setItems.GroupBy(x => x.TestId).Any(x => x.Count() > 1) || testRunItems.GroupBy(x => x.TestId).Any(x => x.Count() > 1);

			while (setSeq >= 0 || runSeq >= 0)
			{
				// The next item is the first one numbered above the cursor. Lowering a cursor by
				// one makes the next pass reconsider the same position.
				var nextSetItem = setSeq > -1 ? setItems.FirstOrDefault(x => x.Seq > setSeq) : null;
				var nextRunItem = runSeq > -1 ? testRunItems.FirstOrDefault(x => x.SequenceNumber > runSeq) : null;

				// Existing results are attached lazily as each run item is visited, so the final
				// parameter replacement sees them.
				if (nextRunItem != null)
				{
					nextRunItem.TestRunResults =
						testRunResults.Where(x => x.TestRunItemId == nextRunItem.Id).ToArray();
				}

				var test = testSetTests.FirstOrDefault(x => x.Id == nextSetItem?.TestId);

				// Host and assignee are passed only when positive; zero or null become null.
				var hostId = nextSetItem?.HostId > 0 ? nextSetItem.HostId : null;
				var userId = nextSetItem?.AssigneeUserId > 0 ? nextSetItem.AssigneeUserId : (int?)null;
				// The set item's parameter pairs become both definitions (name, default) and
				// values. The values feed step expansion; the definitions feed the later
				// replacement.
				var setParams = nextSetItem?.TestSetItemParams?.Select(x => new TestParameterDefinition
				{
					Name = x.Key,
					DefaultValue = x.Value
				}).ToList();
				var setParamsValues = setParams?.Select(x => new TestParameterValue { Value = x.DefaultValue, Name = x.Name }).ToList();

				// The cursors move to the items just picked. Branches below shift them further
				// after inserts or removals.
				setSeq = nextSetItem?.Seq ?? -1;
				runSeq = nextRunItem?.SequenceNumber ?? -1;

				if (nextSetItem != null && nextRunItem != null)
				{
					// An item counts as already touched when its status is anything other than
					// "awaiting run".
					var isNextRunItemActive = !string.Equals(nextRunItem.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase);
					// An already-touched run item for a test no longer in the set is kept.
					// Stepping setSeq back makes the same set item meet the next run item.
					if (setItems.All(x => x.TestId != nextRunItem.TestId) && isNextRunItemActive)
					{
						// Test run item which should be deleted because is not in test set
						--setSeq;
					}
					else
					{
						// When no test is duplicated, the run item for this set item's test, if it
						// sits at or after the cursor, is moved to the cursor position. Example:
						// run A1, B2, C3 with next set item C at runSeq 1 becomes C1, A2, B3.
						if (!isReplaceUsed)
						{
							// We should always check which item should go first
							var item = testRunItems.FirstOrDefault(x => x.TestId == nextSetItem.TestId && x.SequenceNumber >= runSeq);
							if (item != null)
							{
								var idx = testRunItems.IndexOf(item);
								var i = testRunItems[idx];
								testRunItems.RemoveAt(idx);
								testRunItems.Insert(runSeq - 1, i);
								RecalculateItemsSeq(testRunItems);
								nextRunItem = item;
								runSeq = nextRunItem.SequenceNumber;
							}
						}

						// Check the next item from run
						if (nextRunItem.TestId == nextSetItem.TestId)
						{
							// If the set item is inactive, an untouched matching run item is
							// removed. Lowering runSeq makes the item that shifted into this slot
							// get examined next.
							if (!nextSetItem.IsActive)
							{
								if (!isNextRunItemActive)
								{
									// Remove inactive steps
									if (nextRunItem.SeqToken > 0)
									{
										// A tokenized run item is one of several iterations of the
										// same test, so all of that test's iterations are removed
										// together.
										testRunItems.RemoveAll(x => x.TestId == nextRunItem.TestId &&
											x.SeqToken > 0);
									}
									else
									{
										testRunItems.Remove(nextRunItem);
									}
									RecalculateItemsSeq(testRunItems);
									--runSeq;
								}
							}
							else if (nextRunItem.SeqToken > 0)
							{
								// For an active tokenized test, every iteration takes the set
								// item's stop-on-fail flag, and the cursor jumps past all of them.
								foreach (var item in testRunItems.Where(x => x.TestId == nextRunItem.TestId && x.SeqToken > 0))
								{
									item.IsStoppedOnFail = nextSetItem.IsStoppedOnFail;
								}
								// The cursor lands on the iteration with the highest SeqToken,
								// treated here as the last of the group.
								runSeq = testRunItems.Where(x => x.TestId == nextRunItem.TestId && x.SeqToken > 0).OrderBy(x => x.SeqToken).Last().SequenceNumber;
							}
							else
							{
								nextRunItem.IsStoppedOnFail = nextSetItem.IsStoppedOnFail;
							}
						}
						else if (!nextSetItem.IsActive) // Just switch to next item
						{
							// An inactive set item that does not match leaves the run item for the
							// next set item.
							--runSeq;
						}
						else
						{
							// An active set item missing at this position gets new run items,
							// inserted before the current run item.
							var tri = CreateTestRunItem(hostId, userId, test,
								testSetSteps, nextSetItem.IsStoppedOnFail,
								maxDepthOfCallToTestCalls, setParamsValues);

							// Run-level parameter values are applied against the set item's
							// parameter definitions.
							ReplaceRunItemsParameters(tri, parameters, setParams);

							if (test != null) CopyTestCustomFields(test, tri);
							// Insert newly created TestRunItems
							testRunItems.InsertRange(runSeq - 1, tri);
							// After renumbering, a non-tokenized insert leaves runSeq on the new
							// item, so the displaced run item is visited next.
							RecalculateItemsSeq(testRunItems);
							if (nextSetItem.IsTokenized)
							{
								// For a tokenized insert the cursor skips to the highest sequence
								// number among that test's iterations.
								runSeq = testRunItems.Where(x => x.TestId == nextSetItem.TestId && x.SeqToken > 0).Max(x => x.SequenceNumber);
							}
						}
					}
				}
				else if (nextSetItem != null) // nextRunItem == null
				{
					// Set items left after the run is exhausted are appended when active. Inactive
					// ones are skipped and runSeq stays -1.
					if (nextSetItem.IsActive)
					{
						var tri = CreateTestRunItem(hostId, userId, test, testSetSteps, nextSetItem.IsStoppedOnFail, maxDepthOfCallToTestCalls, setParamsValues);

						ReplaceRunItemsParameters(tri, parameters, setParams);

						if (test != null) CopyTestCustomFields(test, tri);

						// Append newly created TestRunItems
						testRunItems.AddRange(tri);
						RecalculateItemsSeq(testRunItems);
						// The cursor moves to the new end of the list.
						runSeq = testRunItems.Last().SequenceNumber;
					}
				}
				else if (nextRunItem != null) // nextSetItem == null
				{
					// Run items left after the set is exhausted are removed only while still
					// awaiting run. Touched items stay.
					if (nextRunItem.StatusCode.ToLower() == "awaiting run")
					{
						// Remove item not existing in the set
						if (nextRunItem.SeqToken > 0)
						{
							testRunItems.RemoveAll(x => x.TestId == nextRunItem.TestId && x.SeqToken > 0);
						}
						else
						{
							testRunItems.Remove(nextRunItem);
						}
						RecalculateItemsSeq(testRunItems);
						// Removing shifted the following items down, so stepping back keeps the
						// next one from being skipped.
						--runSeq;
					}
				}
			}

			// After the merge, set-level parameters are applied to every item that has results,
			// including items kept from the run.
			ReplaceRunItemsParametersByTestSet(testRunItems, testSet, setItems, testSetTests, parameters);

			return testRunItems;
		}

		/// <summary>
		/// Rewrites the step text, expected result and criteria of each result in place using the
		/// given values and definitions. The substitution rules belong to TestParamsHelper.
		/// </summary>
		private void ReplaceRunItemsParameters(List<TestRunItem> items, List<TestParameterValue> parameters, List<TestParameterDefinition> parametersDefinitions)
		{
			foreach (var runItem in items)
			{
				foreach (var result in runItem.TestRunResults)
				{
					// The three fields are independent, so a placeholder is replaced in each field
					// where it appears.
					result.Step = TestParamsHelper.ReplaceRunResultParams(result.Step, parameters, parametersDefinitions);
					result.ExpectedResult = TestParamsHelper.ReplaceRunResultParams(result.ExpectedResult, parameters, parametersDefinitions);
					result.StepCriteria = TestParamsHelper.ReplaceRunResultParams(result.StepCriteria, parameters, parametersDefinitions);
				}
			}
		}

		/// <summary>
		/// Applies test set parameters to run items. Only set parameters relevant to each item's
		/// test are passed, so unrelated set parameters are not applied to that item.
		/// </summary>
		private void ReplaceRunItemsParametersByTestSet(List<TestRunItem> testRunItems, TestSet testSet, List<TestSetItem> setItems, List<Test> setTests, List<TestParameterValue> parameters)
		{
			if (testRunItems is null || !testRunItems.Any()) return;
			foreach (var runItem in testRunItems)
			{
				if (runItem?.TestRunResults?.Any() == true)
				{
					// The first set item for the item's test supplies parameter references. With a
					// test repeated in the set, the first occurrence is used.
					var setItem = setItems.FirstOrDefault(x => x.TestId == runItem.TestId);

					var availableSetParams = new List<TestParameterDefinition>();

					if (testSet.TestSetParams != null && testSet.TestSetParams.Any())
					{
						foreach (var setParam in testSet.TestSetParams)
						{
							// A set parameter is relevant when the item's test declares a
							// parameter of the same name (case-insensitive).
							if (setTests.Any(x => x.Id == runItem.TestId && x.TestParams?.Any(tp => string.Equals(tp.Name, setParam.Name, StringComparison.CurrentCultureIgnoreCase)) == true))
							{
								availableSetParams.Add(setParam);
							}
							else if (setItem != null && setItem.TestSetItemParams?.ContainsValue($"%{setParam.Name}%") == true)
							{
								// Otherwise it is relevant when a set item parameter value
								// references it as %Name%. Example: set parameter "Env" qualifies
								// when a set item parameter value is exactly "%Env%".
								availableSetParams.Add(setParam);
							}
						}
					}

					// Replacement runs even when no set parameters qualify, so run-level values
					// are still applied against an empty definition list.
					foreach (var result in runItem?.TestRunResults)
					{
						result.Step = TestParamsHelper.ReplaceRunResultParams(result.Step, parameters, availableSetParams);
						result.ExpectedResult = TestParamsHelper.ReplaceRunResultParams(result.ExpectedResult, parameters, availableSetParams);
						result.StepCriteria = TestParamsHelper.ReplaceRunResultParams(result.StepCriteria, parameters, availableSetParams);
					}
				}
			}
		}

		/// <summary>
		/// Persists a full item list for a run: new items are added, known items updated, and
		/// stored items absent from the list removed. Returns the freshly queried items.
		/// </summary>
		public IEnumerable<TestRunItem> UpdateRunItems(int testRunId, List<TestRunItem> runItems)
		{
			var currentItems = _testRunItemManager.GetCollection(x => x.TestRunId == testRunId).ToList();
			foreach (var testRunItem in runItems)
			{
				// Id 0 marks an item not yet stored. An item with a non-zero Id that is not among
				// the run's stored items is neither added nor updated.
				if (testRunItem.Id == 0)
				{
					// Not yet saved
					testRunItem.TestRunId = testRunId;
					_testRunItemManager.Add(testRunItem);
				}
				else if (currentItems.FirstOrDefault(x => x.Id == testRunItem.Id) != null)
				{
					// Already saved -> update
					_testRunItemManager.Update(testRunItem);
				}
			}

			// Stored items whose Id is absent from the incoming list are removed. New items added
			// above are not in currentItems, so they are never removed here.
			foreach (var testRunItem in currentItems.Where(x => !runItems.Select(ri => ri.Id).Contains(x.Id)))
			{
				_testRunItemManager.Remove(testRunItem);
			}

			// The return value is a fresh query, so it reflects the IDs assigned by the adds.
			return _testRunItemManager.GetCollection(x => x.TestRunId == testRunId);
		}

		/// <summary>
		/// Re-syncs every unfinished, non-tokenized run of a test set with the set, then writes one
		/// audit entry for the set.
		/// </summary>
		public void UpdateRunsByTestSet(int testSetId, int projId, int userId)
		{
			// An unfinished run is one whose DateFinished equals DateTime.MinValue.
			var testRuns = GetCollection(x => x.TestSetId == testSetId && x.DateFinished == DateTime.MinValue && x.ProjectId == projId).ToList(); //test runs has children also
			var testRunsIds = testRuns.Select(x => x.Id).ToArray();

			// Only TestRunId and IsTokenized are selected. A run qualifies when none of its items
			// is tokenized. A run with no items forms no group and is dropped as well.
			var notTokenizedRunsIds = _testRunItemsRepository
				.GetCollection(x => testRunsIds.Contains(x.TestRunId), selectFields: new IFieldParam<TestRunItem>[] { new FieldParam<TestRunItem> { Field = x => x.TestRunId }, new FieldParam<TestRunItem> { Field = x => x.IsTokenized } })
				.GroupBy(x => x.TestRunId).Where(x => x.All(tri => !tri.IsTokenized)).Select(x => x.Key).Distinct(); //not Tokenized tests runs ids

			testRuns = testRuns.Where(x => notTokenizedRunsIds.Contains(x.Id)).ToList(); //not tokenized test runs only

			foreach (var testRun in testRuns)
			{
				UpdateTestRunByTestSet(testRun, projId);
			}

			//save info about audit history

			var fkId = _requestContext.FKId; //for audit needs
			// The caller's FKId and EntityCode are saved so they can be restored after the audit
			// is written.
			var entityCode = _requestContext.EntityCode;

			// While the audit is added, the context points at the test set so it agrees with the
			// audit record.
			_requestContext.FKId = testSetId;
			_requestContext.EntityCode = EntityCode.TestSet;
			
			// The audit has no old or new value, only a fixed title recording that the set's
			// active runs were updated.
			_auditManager.Add(new Audit
			{
				FKId = testSetId,
				EntityCode = EntityCode.TestSet.ToString(),
				ProjectId = projId,
				Title = "Active Test Runs were updated",
				UpdateUserId = userId,
				DateCreated = DateTime.Now,
				OldValue = "N/A",
				NewValue = "N/A"
			});

			// Restoring the context keeps later code in the same request from seeing the test set
			// values.
			_requestContext.FKId = fkId; //restore request context
			_requestContext.EntityCode = entityCode;
		}

		
		/// <summary>
		/// Update test run for specific test or test set
		/// </summary>
		/// <param name="testRun"></param>
		/// <param name="projectId"></param>
		/// <param name="updateCompletedRun"></param>
		private void UpdateTestRunByTestSet(TestRun testRun, int projectId, bool updateCompletedRun = false)
		{
			// A null result means the set had no items and the run is left unchanged. An exception
			// from the merge, e.g. a completed run without updateCompletedRun, propagates to the
			// caller.
			var testRunItems = UpdateRunItemsFromTestSet(testRun.Id, testRun.TestRunParams, updateCompletedRun)?.ToList();
			if (testRunItems == null) return;
			// The merged list is saved first; NbrTests and the stored aggregates are then brought
			// in line with it.
			UpdateRunItems(testRun.Id, testRunItems); 
			// NbrTests counts run items, so each tokenized iteration counts separately.
			if (testRun.NbrTests != testRunItems.Count)
			{
				testRun.NbrTests = testRunItems.Count;
				Update(testRun);
			}

			// Recalculates the run's stored aggregates from the saved items.
			UpdateTestRunByTestRun(testRun.Id);

			// The key here is EntityCode.TestRun.ToString(), while other methods in this class use
			// the literal "TestRuns".
			_qacRepositoryCache.Invalidate(EntityCode.TestRun.ToString(), projectId, testRun.Id.ToString());
		}

		/// <summary>
		/// Adds a run through validation, pre-processing, an optional test existence check, the
		/// repository add and post-processing, in that order.
		/// </summary>
		public TestRun Add(TestRun entity, int? testId)
		{
			// Validation runs before PreProcess, so it sees the entity as supplied by the caller.
			_domainValidator?.Validate(entity, null);

			if (_bizLogic != null)
				entity = _bizLogic.PreProcess(entity, null);

			// Validate that test with such ID exist
			if (testId != null && testId.Value != 0)
			{
				// Copies to locals so the repository lambda captures plain values. The test must
				// belong to the run's project, not just exist.
				var idParam = testId.Value;
				var projIdParam = entity.ProjectId;
				var testsExist = _testRepository.Count(x => x.Id == idParam && x.ProjectId == projIdParam) > 0;
				if (!testsExist)
				{
					throw new Exception($"Invalid test ID ('{idParam}'), please try again.");
				}
			}

			// The repository receives testId along with the run; a null or zero testId skips the
			// check above.
			var addedEntity = _testRunsRepository.Add(entity, testId);

			if (_bizLogic != null)
			{
				_bizLogic.PostProcess(addedEntity, null);
			}

			return addedEntity;
		}

		/// <summary>
		/// Recalculates a run from one of its items in a stored procedure, then post-processes the
		/// change against the pre-update snapshot.
		/// </summary>
		public void UpdateTestRunByTestRunItem(int testRunItemId, int testRunId)
		{
			// The run must exist, since its ProjectId is read for cache invalidation.
			var oldTestRun = _testRunsRepository.Get(testRunId);

			_testRunsRepository.SpUpdateTestRunsByTestRunItem(testRunItemId);

			_qacRepositoryCache.Invalidate("TestRuns", oldTestRun.ProjectId, testRunId.ToString()); //clean cache

			// Reloading after the procedure gives PostProcess the recalculated values.
			var newTestRun = _testRunsRepository.Get(testRunId);

			// The cache entry is invalidated both before the reload and again after PostProcess.
			if (_bizLogic != null) _bizLogic.PostProcess(newTestRun, oldTestRun);

			// Invalidate the cache in the Test Run
			_qacRepositoryCache.Invalidate("TestRuns", oldTestRun.ProjectId, testRunId.ToString());
		}

		/// <summary>
		/// Returns an existing active run for the same user and target when one fits; otherwise
		/// creates a new run by test or by test set and fills counts, config and the custom field
		/// definition.
		/// </summary>
		public TestRun CreateRun(int? testId, int testSetId, int? testConfigId, int? releaseId, int? hostId, int? scheduleId, DateTime? runningSince, bool forceNewRunCreation, bool isSequential, List<TestParameterValue> parameters = default)
		{
			// Try find created run and return it.
			// Because this run will be deleted while opening properties by user
			// also because is not possible to define well who is owner of run (not set) and who has started run already
			// Match criteria: Test Set ID and User are the same 
			// (only created test set or one that has been already run but not completed)
			var userId = _requestContext.UserId;
			// Local copies are captured by the query lambdas below.
			var testSetId1 = testSetId;
			var testConfigId1 = testConfigId;
			var releaseId1 = releaseId;
			var projId = _requestContext.ProjId;

			// Reuse is skipped when creation is forced or a positive scheduleId is given.
			if (!forceNewRunCreation && (!scheduleId.HasValue || scheduleId == 0))
			{
				TestRun testRun = null;
				// A positive testSetId takes precedence over testId when looking for a run to
				// reuse.
				if (testSetId1 > 0)
				{
					// Config and release are matched with null or zero meaning "none". Example:
					// releaseId null matches runs with release 0 or null; releaseId 5 matches only
					// release 5.
					testRun = GetCollection(x =>
						x.CreateUserId == userId && x.TestSetId == testSetId1 &&
						(((testConfigId1 ?? 0) != 0 && x.TestConfigId == testConfigId1) || ((testConfigId1 ?? 0) == 0 && x.TestConfigId == null)) &&
						(((releaseId1 ?? 0) != 0 && x.ReleaseId == releaseId1) || ((releaseId1 ?? 0) == 0 && (x.ReleaseId == 0 || x.ReleaseId == null))) &&
						(x.StatusCode == "Awaiting Run"
						|| x.StatusCode == "In Progress"
						|| x.StatusCode == "Paused")
					).FirstOrDefault();
				}
				else if (testId != null && testId > 0)
				{
					// The release argument passed here is the original releaseId; it holds the
					// same value as releaseId1.
					testRun = GetRunningTestRunByTestId(testId.Value, testConfigId1 ?? default, releaseId ?? default, userId, projId);
				}
				if (testRun != null)
						return testRun;
			}

			TestRun newTestRun;
			// Any positive testId creates a single-test run, even if testSetId is also set.
			if (testId != null && testId > 0)
			{
				newTestRun = CreateRunByTest(testId.Value, hostId, releaseId, scheduleId, testConfigId, runningSince, isSequential, parameters);
			}
			else
			{
				newTestRun = CreateRunByTestSet(testSetId1, hostId, releaseId, scheduleId, testConfigId, runningSince, parameters);
			}

			// The item count includes every token iteration.
			var runItemCount = newTestRun.TestRunItems.Length;
			// Max over nullable host IDs ignores nulls and yields null when no item has a host,
			// e.g. for manual tests.
			var runByHost = newTestRun.TestRunItems.Max(x => x.HostId);

			// find parent TestConfiguration in existing links of the host
			int? parentTestConfigurationId = null;

			// Only single-test runs with a host look up a test configuration linked to that host.
			if (newTestRun.TestSetId <= 0 && runByHost.HasValue)
			{
				var linkedItem = _linkedItemRepository.GetCollection(x => x.FKId == runByHost.Value && x.EntityCode == EntityCode.TestHosts.ToString() && x.LinkedEntityCode == EntityCode.TestConfiguration.ToString(),
						selectFields: new List<IFieldParam<LinkedItem>> { new FieldParam<LinkedItem> { Field = x => x.LinkedFkId } })?
					.FirstOrDefault();

				parentTestConfigurationId = linkedItem?.LinkedFkId;
			}

			newTestRun.NbrTests = runItemCount;
			newTestRun.NbrAwaitingRun = runItemCount;
			// A linked configuration overrides the given one; without a link the existing
			// TestConfigId is kept.
			if (newTestRun.TestSetId <= 0) newTestRun.TestConfigId = parentTestConfigurationId ?? newTestRun.TestConfigId;

			// Saved through the repository directly, not through the manager's Update.
			newTestRun = _testRunsRepository.Update(newTestRun);

			// Runs after the save because it reloads the run by ID and updates it again.
			UpdateCustomFieldsDefinition(newTestRun.Id, newTestRun.ProjectId, _requestContext.DeptId);

			return newTestRun;
		}

		/// <summary>
		/// Method checks whether has been anything changed in the test sets (by comparing items one by one)
		/// </summary>
		/// <param name="testRunId"></param>
		/// <returns></returns>
		public bool CheckChanges(int testRunId)
		{
			// The run must exist; Get's result is dereferenced directly.
			var testRun = Get(testRunId);
			if (testRun.TestSetId <= 0) return false; // test run is a test - nothing to check
			var testSet = _testSetManager.Get(testRun.TestSetId);
			// Only active set items are compared, against every run item, both in sequence order.
			var setItems = _testSetItemRepository.GetCollection(x => x.TestSetId == testSet.Id && x.IsActive).OrderBy(x => x.Seq).ToList();
			var runItems = _testRunItemsRepository.GetCollection(x => x.TestRunId == testRunId).OrderBy(x => x.SequenceNumber).ToList();

			// Compares by position up to the larger item count; a missing item on either
			// side, or a different test at the same position, counts as a change.
			var maxItems = Math.Max(setItems.Count, runItems.Count);

			// Example: set A, B against run A, B, C reports a change at the third position because
			// the set has no item there; set A, B against run B, A reports a change at the first.
			for (var i = 0; i < maxItems; i++)
			{
				var setItem = setItems.ElementAtOrDefault(i);
				var runItem = runItems.ElementAtOrDefault(i);

				// ElementAtOrDefault returns null past the end of either list, so a shorter side
				// counts as a change.
				if (setItem == null || runItem == null) return true;

				if (setItem.TestId != runItem.TestId) return true; //meaningless to compare other options
			}

			return false;
		}

		/// <summary>
		/// Builds and stores a single-test run. The test must exist and belong to the request's
		/// project.
		/// </summary>
		private TestRun CreateRunByTest(int testId, int? hostId, int? releaseId, int? scheduleId, int? testConfigId, DateTime? runningSince, bool isSequential, List<TestParameterValue> parameters)
		{
			var test = _testRepository.Get(testId);

			if (test == null || test.ProjectId != _requestContext.ProjId)
				throw new NotFoundException($"The entity {EntityCode.Test} with the ID {testId} was not found.");

			// The maximum Call To Test nesting depth comes from user and department preferences
			// and bounds the recursion in CreateTestRunResults.
			var maxDepthOfCallToTestCalls = _preferenceManager.GetCallToTestMaxDepth(_requestContext.UserId, _requestContext.DeptId);
			// A run-level host is kept only for automated tests; an explicit hostId wins over the
			// test's own host.
			var testRun = new TestRun
			{
				StatusCode = "Awaiting Run",
				DateStarted = DateTime.Now,
				CreateUserId = _requestContext.UserId,
				ExecutionType = string.IsNullOrWhiteSpace(test.ExecutionType) ? string.Empty : test.ExecutionType,
				HostId = test.IsAutomated ? hostId ?? test.HostId : null,
				IsSequential = isSequential,
				ProjectId = _requestContext.ProjId,
				ReleaseId = releaseId,
				ScheduleId = scheduleId,
				RunningSince = runningSince,
				TestConfigId = testConfigId,
				TestRunParams = parameters
			};

			var testSteps = _testStepRepository
				.GetCollection(x => x.TestId == testId).ToList();

			// The test's assignee becomes the runner of manual items. Stop-on-fail is off at item
			// level for single-test runs.
			var trRes = CreateTestRunItem(hostId ?? test.HostId, test.AssigneeUserId, test, testSteps, false, maxDepthOfCallToTestCalls, parameters);
			// Numbers the items 1..n; a tokenized test yields one item per iteration.
			var i = 1;
			foreach (var tr in trRes)
			{
				tr.SequenceNumber = i;
				i++;
			}

			// The run is stored first so its new ID can be stamped on the items.
			testRun = Add(testRun);
			// SaveTestRunItems needs the test to write the item custom field values for Custom11
			// and above.
			testRun.TestRunItems = SaveTestRunItems(testRun.Id, trRes, new List<Test> { test }).ToArray();

			return testRun;
		}

		/// <summary>
		/// Builds and stores a run from a test set's active items, in Seq order.
		/// </summary>
		private TestRun CreateRunByTestSet(int testSetId, int? hostId, int? releaseId, int? scheduleId, int? testConfigId, DateTime? runningSince, List<TestParameterValue> parameters)
		{
			var testSet = _testSetManager.Get(testSetId);

			if (testSet == null || testSet.ProjectId != _requestContext.ProjId) 
				throw new NotFoundException($"The entity {EntityCode.TestSet} with the ID {testSetId} was not found.");

			// A host passed by the caller wins over the set's host.
			if (!hostId.HasValue && testSet.HostId.HasValue)
				hostId = testSet.HostId;

			// At least one active set item whose test is also active is required, otherwise
			// nothing could be run.
			if (_testSetItemManager.Count(x => x.TestSetId == testSetId && x.IsActive && x.TestIsActive) <= 0)
			{
				throw new InvalidOperationException("Unable to create a test run, since no active test is specified.");
			}

			var maxDepthOfCallToTestCalls = _preferenceManager.GetCallToTestMaxDepth(_requestContext.UserId, _requestContext.DeptId);

			// Tests and steps for all active items are fetched in bulk, not per item.
			var setItems = _testSetItemRepository.GetCollection(x => x.TestSetId == testSetId && x.IsActive).ToList();
			var setTestsIds = setItems.OrderBy(x => x.Seq).Select(x => x.TestId).ToList();
			var tests = _testRepository.GetCollection(x => setTestsIds.ToArray().Contains(x.Id)).ToList();

			var setSteps = _testStepRepository.GetCollection(x => setTestsIds.ToArray().Contains(x.TestId)).ToList();

			var trItems = new List<TestRunItem>();
			foreach (var testSetItem in setItems.OrderBy(x => x.Seq))
			{
				var test = tests.FirstOrDefault(x => x.Id == testSetItem.TestId);
				// Items whose test is missing or inactive are skipped silently.
				if (test?.IsActive != true) continue;
				var setParams = testSetItem.TestSetItemParams?.Select(x => new TestParameterDefinition { Name = x.Key, DefaultValue = x.Value }).ToList();
				// A run-level hostId overrides each set item's own host. The set item's parameter
				// values feed step expansion.
				var itemRunItems = CreateTestRunItem(hostId ?? testSetItem.HostId, testSetItem.AssigneeUserId, test,
					setSteps.Where(x => x.TestId == testSetItem.TestId).ToList(), testSetItem.IsStoppedOnFail,
					maxDepthOfCallToTestCalls, setParams?.Select(x => new TestParameterValue { Value = x.DefaultValue, Name = x.Name }).ToList());
				// Run-level parameters are applied right after creation, using this set item's
				// definitions.
				ReplaceRunItemsParameters(itemRunItems, parameters, setParams);
				trItems.AddRange(itemRunItems);
			}

			// Numbering is done once after all set items are expanded, so iterations and items run
			// 1..n across the whole run.
			RecalculateItemsSeq(trItems);

			// Set-level parameters are applied after item-level ones.
			ReplaceRunItemsParametersByTestSet(trItems, testSet, setItems, tests, parameters);

			// Create the TestRun
			var tr = new TestRun
			{
				StatusCode = "Awaiting Run",
				DateStarted = DateTime.Now,
				CreateUserId = _requestContext.UserId,
				IsSequential = testSet.IsSequential,
				ExecutionType = string.IsNullOrWhiteSpace(testSet.ExecutionType) ? string.Empty : testSet.ExecutionType,
				TestSetId = testSetId,
				HostId = hostId,
				ProjectId = _requestContext.ProjId,
				ReleaseId = releaseId,
				ScheduleId = scheduleId,
				RunningSince = runningSince,
				TestConfigId = testConfigId,
				TestRunParams = parameters
			};

			// The run record is created after its items are fully prepared in memory.
			tr = Add(tr);
			// Items are saved with the new run's ID and their results and custom values are
			// stored.
			tr.TestRunItems = SaveTestRunItems(tr.Id, trItems, tests).ToArray();

			return tr;
		}

		/// <summary>
		/// Creates the in-memory run items for one test: one per token iteration for tokenized
		/// tests with tokens, otherwise one. SequenceNumber and TestRunId are left for callers to
		/// assign.
		/// </summary>
		private List<TestRunItem> CreateTestRunItem(int? runHostId, int? runUserId, Test test, List<TestStep> testSteps, bool isStoppedOnFail, int callToTestMaxDepth, List<TestParameterValue> parameters)
		{
			var trItems = new List<TestRunItem>();

			// A tokenized test without any tokens falls through to the single-item path below.
			if (test.IsTokenized)
			{
				// Token rows share a Seq per iteration; each row holds one name and value.
				var tokens = _tokensRepository.GetTokensByTest(test.Id).ToList();

				if (tokens.Any())
				{
					// IterationCnt stores the highest Seq as the iteration count, e.g. tokens with
					// Seq 1 and 2 give 2 on both items.
					var count = tokens.Max(x => x.Seq); // Number of iteration
					// Example: rows (1, User=a) and (2, User=b) produce two items whose results
					// read "a" and "b" where the step had "[?User]".
					foreach (var tokenGroup in tokens.OrderBy(x => x.Seq).GroupBy(x => x.Seq))
					{
						// Create test for each iteration
						var tri = new TestRunItem
						{
							TestId = test.Id,
							Version = test.Version,
							ProjectId = _requestContext.ProjId,
							SeqToken = tokenGroup.First().Seq,
							IterationCnt = count,
							IsStoppedOnFail = isStoppedOnFail,
							StatusCode = "Awaiting Run",
							RunByUserId = test.IsAutomated ? null : runUserId,
							HostId = test.IsAutomated ? runHostId : null,
							Custom1 = test.Custom1,
							Custom2 = test.Custom2,
							Custom3 = test.Custom3,
							Custom4 = test.Custom4,
							Custom5 = test.Custom5,
							Custom6 = test.Custom6,
							Custom7 = test.Custom7,
							Custom8 = test.Custom8,
							Custom9 = test.Custom9,
							Custom10 = test.Custom10,
							// Create test result from test step in the run
							TestRunResults = CreateTestRunResults(testSteps.Where(x => x.TestId == test.Id).OrderBy(x => x.Seq).ToList(), parameters, test.TestParams?.ToList(), callToTestMaxDepth).ToArray()
						};

						// Each iteration builds its own results, so token replacement on one
						// iteration does not alter another. Step criteria are not token-replaced.
						foreach (var result in tri.TestRunResults)
						{
							foreach (var token in tokenGroup)
							{
								result.Step = result.Step?.Replace($"[?{token.TokenName}]", token.TokenValue);
								result.ExpectedResult = result.ExpectedResult?.Replace($"[?{token.TokenName}]", token.TokenValue);
							}
						}

						trItems.Add(tri);
					}

					// Returns only the iteration items; the single-item path is not also added.
					return trItems;
				}
			}

			// Manual tests get a runner and no host, automated tests a host and no runner.
			// Custom1–Custom10 are copied directly here; higher numbers are handled by
			// CreateTestRunItemCfv and CopyTestCustomFields.
			trItems.Add(new TestRunItem
			{
				TestId = test.Id,
				Version = test.Version,
				ProjectId = _requestContext.ProjId,
				IsStoppedOnFail = isStoppedOnFail,
				StatusCode = "Awaiting Run",
				RunByUserId = test.IsAutomated ? null : runUserId,
				HostId = test.IsAutomated ? runHostId : null,
				// set custom fields of test into copied test run item
				Custom1 = test.Custom1,
				Custom2 = test.Custom2,
				Custom3 = test.Custom3,
				Custom4 = test.Custom4,
				Custom5 = test.Custom5,
				Custom6 = test.Custom6,
				Custom7 = test.Custom7,
				Custom8 = test.Custom8,
				Custom9 = test.Custom9,
				Custom10 = test.Custom10,
				// Create test result from test step in the run
				TestRunResults = CreateTestRunResults(testSteps.Where(x => x.TestId == test.Id).OrderBy(x => x.Seq).ToList(), parameters, test.TestParams?.ToList(), callToTestMaxDepth).ToArray()
			});

			return trItems;
		}

		/// <summary>
		/// Create test run results from test steps. In cases if test step is a Call to test also this method is called
		/// </summary>
		/// <param name="testSteps">>Test steps of test</param>
		/// <param name="parameters"></param>
		/// <param name="parametersDefinition"></param>
		/// <param name="callToTestMaxDepth"></param>
		/// <param name="seq">Sequence number</param>
		/// <param name="calledStepsHistory">List of call to test steps</param>
		/// <param name="currentDepth">Current depth of Recursive calls</param>
		/// <returns></returns>
		private List<TestRunResult> CreateTestRunResults(List<TestStep> testSteps, List<TestParameterValue> parameters, List<TestParameterDefinition> parametersDefinition, int callToTestMaxDepth, int seq = 1, List<TestStep> calledStepsHistory = null, int currentDepth = 0)
		{
			// Check whether the current depth of call to test calls is less or equal to the permitted maximum depth
			if (currentDepth > callToTestMaxDepth)
			{
				// The check allows depths 0 through the maximum. Example: with a maximum of 2, a
				// test may call a test that calls a third test, but one level deeper throws.
				throw new InvalidOperationException("Unable to create a test run, because the maximum depth of Call To Test calls has been reached.");
			}

			// Results are numbered with one running seq across nested expansions. Example: steps
			// S1, a call to a two-step test, then S3 give seqs 1, 2, 3, 4.
			var result = new List<TestRunResult>();
			// List of called tests inside test steps
			var calledTests = new List<Test>();
			// List of called tests steps (children of the list of called test above) 
			var calledSteps = new List<TestStep>();

			// Coming here to get all the called tests with the called test steps
			if (testSteps.Any(x => x.CallToTestId > 0))
			{
				// All tests called at this level are fetched in one batch with their steps.
				var calledTestsIds = testSteps.Where(x => x.CallToTestId > 0).Select(x => x.CallToTestId).ToArray();
				// Check also whether the exists cyclic dependency, if yes, stop this recursion
				if (calledStepsHistory != null && calledStepsHistory.Any(x => calledTestsIds.Contains(x.TestId)))
				{
					// Throws when any step already recorded in the history belongs to one of the
					// tests called at this level.
					throw new InvalidOperationException("Unable to create a test run, because cyclic dependency was found in Call To Test calls.");
				}

				// Get collection of called tests according to ids of the called tests
				var tsts = _testRepository.GetCollection(x => calledTestsIds.Contains(x.Id)).ToList();
				// Get collection of the called test steps according to ids of the called tests 
				var tstps = _testStepRepository.GetCollection(x => calledTestsIds.Contains(x.TestId)).ToList();

				// calledSteps and calledTests serve only as lookup sources for the loop below.
				calledSteps.AddRange(tstps);
				calledTests.AddRange(tsts);
			}

			foreach (var testStep in testSteps)
			{
				if (testStep.CallToTestId > 0)
				{
					// For each called test we build test run results
					var test = calledTests.FirstOrDefault(x => x.Id == testStep.CallToTestId);
					// A call to a missing test or to a test without steps adds no results and does
					// not throw.
					var tstSteps = calledSteps.Where(x => x.TestId == testStep.CallToTestId).OrderBy(x => x.Seq).ToList();

					// Check if the test is not null and the called test steps is not empty
					if (test != null && tstSteps.Any())
					{
						// If history of test steps has not been created already
						if (calledStepsHistory == null)
						{
							// The history list is created lazily and passed down to the nested
							// call.
							calledStepsHistory = new List<TestStep>();
						}

						// If called test step is equal to true then set stop tests also
						// It is needed in order to stop test process being run for failed steps also
						if (testStep.IsStoppedOnFail)
						{
							// A stop-on-fail call step marks every step of the called test,
							// changing the loaded step objects.
							foreach (var tstep in tstSteps)
							{
								tstep.IsStoppedOnFail = testStep.IsStoppedOnFail;
							}
						}

						calledStepsHistory.AddRange(tstSteps);

						// The call step's own key/value pairs become the parameter values for the
						// called test's steps.
						var localParameters =
							testStep.CallToTestParams?.Select(x => new TestParameterValue { Name = x.Key, Value = x.Value })
								.ToList();

						// Add test run results (of called test steps) to result list 
						var callParams = CreateTestRunResults(tstSteps, localParameters, test.TestParams?.ToList(), callToTestMaxDepth,
							seq, calledStepsHistory, currentDepth + 1);
						// Nested results already have the callee's parameters replaced; the loop
						// below then applies this level's parameters to them too.
						result.AddRange(callParams);
						// seq jumps by the number of nested results so numbering continues after
						// them.
						seq += callParams.Count;
					}
				}
				else
				{
					// Unwrapped calls to tests add tests results to result list
					result.Add(new TestRunResult
					{
						Seq = seq,
						IsStoppedOnFail = testStep.IsStoppedOnFail,
						StatusCode = "Awaiting Run",
						Step = testStep.Step,
						ExpectedResult = testStep.ExpectedResult,
						TestStepId = testStep.Id,
						StepCriteria = testStep.StepCriteria
					});
					// Plain steps take the current seq and advance it by one.
					seq++;
				}
			}

			// Substitution runs after expansion, so nested results pass through parameter
			// replacement at every level above them.
			foreach (var rs in result)
			{
				rs.Step = TestParamsHelper.ReplaceRunResultParams(rs.Step, parameters, parametersDefinition);
				rs.ExpectedResult = TestParamsHelper.ReplaceRunResultParams(rs.ExpectedResult, parameters, parametersDefinition);
				rs.StepCriteria = TestParamsHelper.ReplaceRunResultParams(rs.StepCriteria, parameters, parametersDefinition);
			}

			// The shared history list is cleared before returning to the caller.
			calledStepsHistory?.Clear();
			return result;
		}

		/// <summary>
		/// Stores items, reloads them to learn their IDs, then stores their results and custom
		/// field values in bulk. An empty list returns an empty list without touching storage.
		/// </summary>
		private List<TestRunItem> SaveTestRunItems(int runId, List<TestRunItem> runItems, List<Test> tests)
		{
			if (runItems.Any())
			{
				var addedRun = new List<TestRunItem>();
				var resultsToCreate = new List<TestRunResult>();
				var cfVsToCreate = new List<CustomFieldValues>();

				foreach (var runItem in runItems)
				{
					// TestRunId and ProjectId are stamped on every item right before the insert.
					runItem.TestRunId = runId;
					runItem.ProjectId = _requestContext.ProjId;
				}
				// The bulk add may not return the new IDs, which is why the items are read back
				// below.
				_testRunItemsRepository.Add(runItems.ToArray());

				// Need to re-load in order to get correct IDs
				addedRun = _testRunItemsRepository
					.GetCollection(x => x.TestRunId == runId).ToList();

				foreach (var runItem in addedRun)
				{
					// Stored items are matched to the in-memory ones by SequenceNumber and TestId.
					// This pair must be unique within the run, which the numbering done by callers
					// provides.
					var ri = runItems.FirstOrDefault(x => x.SequenceNumber == runItem.SequenceNumber && x.TestId == runItem.TestId);
					if (ri?.TestRunResults?.Any() == true)
					{
						foreach (var result in ri.TestRunResults)
						{
							result.TestRunItemId = runItem.Id;
							resultsToCreate.Add(result);
						}
					}

					// TestRunItem Custom fields
					var cfV = CreateTestRunItemCfv(runItem.Id, tests.FirstOrDefault(x => x.Id == runItem.TestId));
					// An item whose test is not in the given list gets no custom field value row.
					if (cfV != null)
						cfVsToCreate.Add(cfV);
				}

				// Results and custom values are each written in a single batch after all items are
				// processed.
				if (resultsToCreate.Any())
				{
					_testRunResultRepository.Add(resultsToCreate);
				}

				if (cfVsToCreate.Any())
				{
					_customFieldValuesRepository.Add(cfVsToCreate);
				}

				return addedRun;
			}

			return new List<TestRunItem>();
		}

		/// <summary>
		/// Builds a custom field values row for a run item with Custom11 onward taken from the
		/// test; returns null for a null test.
		/// </summary>
		private CustomFieldValues CreateTestRunItemCfv(int testRunItemId, Test test)
		{
			if (test != null)
			{
				var tritemCustomField = new CustomFieldValues
				{
					EntityCode = EntityCode.TestRunItem.ToString(),
					FKId = testRunItemId
				};

				// Properties are read once, then matched by name in the loop.
				var customFields = tritemCustomField.GetType().GetProperties();

				// count 10 to 89 maps CustomValues[count] to property Custom{count + 1}. Example:
				// index 10 fills Custom11 and index 89 fills Custom90. CustomValues must have at
				// least 90 entries.
				for (var count = 10; count < 90; count++)
				{
					var customField = customFields.FirstOrDefault(x => x.Name == $"Custom{count + 1}");
					// Names with no matching property are skipped.
					if (customField != default)
						customField.SetValue(tritemCustomField, test.CustomValues[count]);
				}

				return tritemCustomField;
			}

			return null;
		}

		/// <summary>
		/// Copies Custom11 through Custom90 string values from the test onto each run item wherever
		/// both types have the property.
		/// </summary>
		private void CopyTestCustomFields(Test copyFrom, List<TestRunItem> copyTo)
		{
			if (copyTo == null || !copyTo.Any()) return;

			// Source properties are read once; target properties are read from the first item and
			// reused for the rest, which all share the TestRunItem type.
			var sourceType = copyFrom.GetType().GetProperties();
			PropertyInfo[] targetCustomFields = null;

			foreach (var testRunItem in copyTo)
			{
				if (targetCustomFields == null)
					targetCustomFields = testRunItem.GetType().GetProperties();

				// count 10 to 89 covers Custom11 to Custom90; Custom1 to Custom10 are set by
				// CreateTestRunItem.
				for (var count = 10; count < 90; count++)
				{
					var sourceCustomField = sourceType.FirstOrDefault(x => x.Name == $"Custom{count + 1}");
					var targetCustomField = targetCustomFields.FirstOrDefault(x => x.Name == $"Custom{count + 1}");

					if (sourceCustomField != default && targetCustomField != default)
					{
						// The value is read as a string; a non-string value becomes null on the
						// target.
						var cfValue = sourceCustomField.GetValue(copyFrom, null) as string;
						targetCustomField.SetValue(testRunItem, cfValue);
					}
				}
			}
		}
	}
}
