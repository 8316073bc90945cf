/*
 * Keeps exploratory test sessions and their ordered steps in step with storage, and turns a
 * finished session into a regular test, a test run and its results. Reads go through the base
 * manager and then attach each session's steps, sorted by Seq, from the step manager. Updates make
 * the stored step set match the incoming one. Adding a session also starts its run, and the run
 * commands look the session up by both id and project before acting, then send an ExploratoryTests
 * notification. Finish copies the session into a new Test with steps and a TestRun, moves
 * attachments across, then removes the session. Attachment moves briefly swap the entity code and
 * foreign key held in the shared request context and restore them afterwards.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
	/// <summary>
	/// Decorates the base manager: plain persistence is passed to it, while this class adds step
	/// loading, step syncing and the run and finish workflow.
	/// </summary>
	public class ExploratoryTestManager : ManagerDecoratorBase<ExploratoryTest, int>, IExploratoryTestManager
	{
		/// <summary>
		/// Every read and write of session steps goes through this manager; the repositories below
		/// only hold the converted test, run and result records.
		/// </summary>
		private readonly IExploratoryTestStepManager _exploratoryTestStepManager;
		private readonly IExploratoryTestRepository _exploratoryTestRepository;
		private readonly INotificationSender _notificationSender;
		private readonly ISecurityProvider _securityProvider; 
		private readonly ITestRepository _testRepository;
		private readonly ITestStepRepository _testStepRepository;
		private readonly ITestRunsRepository _testRunsRepository;
		private readonly ITestRunItemsRepository _testRunItemsRepository;
		private readonly ITestRunResultRepository _testRunResultRepository;
		private readonly IAttachmentManager _attachmentManager;
		/// <summary>
		/// Shared per-request state whose EntityCode and FKId are overwritten for the length of
		/// each attachment move.
		/// </summary>
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IConfigProvider _configProvider;
		private readonly IGlobalSettingsProvider _globalSettingsProvider;

		public ExploratoryTestManager(
			IManagerContract<ExploratoryTest, int> baseManager,
			IExploratoryTestStepManager exploratoryTestStepManager,
			IExploratoryTestRepository exploratoryTestRepository,
			ISecurityProvider securityProvider,
			INotificationSender notificationSender,
			ITestRepository testRepository,
			ITestStepRepository testStepRepository,
			ITestRunsRepository testRunsRepository,
			ITestRunItemsRepository testRunItemsRepository,
			ITestRunResultRepository testRunResultRepository,
			IAttachmentManager attachmentManager, 
			ILorbevelRequestContext requestContext,
			IConfigProvider configProvider,
			IGlobalSettingsProvider globalSettingsProvider
		)
			: base(baseManager)
		{
			_exploratoryTestStepManager = exploratoryTestStepManager;
			_exploratoryTestRepository = exploratoryTestRepository;
			_securityProvider = securityProvider;
			_notificationSender = notificationSender;
			_testRepository = testRepository;
			_testStepRepository = testStepRepository;
			_testRunsRepository = testRunsRepository;
			_testRunItemsRepository = testRunItemsRepository;
			_testRunResultRepository = testRunResultRepository;
			_attachmentManager = attachmentManager;
			_requestContext = requestContext;
			_configProvider = configProvider;
			_globalSettingsProvider = globalSettingsProvider;
		}

		/// <summary>
		/// Returns null, so this decorator adds no filter expression of its own.
		/// </summary>
		protected override Expression<Func<ExploratoryTest, bool>> Filter {
			get { return null; }
		}

		#region Methods

		/// <summary>
		/// Steps are sorted by Seq after loading, so callers that match steps by position, such as
		/// Finish, see them in sequence order.
		/// </summary>
		public IEnumerable<ExploratoryTestStep> GetTestSteps(int testId)
		{
			return _exploratoryTestStepManager.GetCollection(t => t.TestId == testId).OrderBy(t => t.Seq);
		}

		/// <summary>
		/// The passed step is changed in place: its TestId is overwritten with testId before it is
		/// stored.
		/// </summary>
		public ExploratoryTestStep AddTestStep(int testId, ExploratoryTestStep testStep)
		{
			testStep.TestId = testId;
			return _exploratoryTestStepManager.Add(testStep);

		}

		public void DeleteTestStep(int testStepId)
		{
			_exploratoryTestStepManager.Remove(testStepId);
		}

		public ExploratoryTestStep UpdateTestStep(ExploratoryTestStep testStep)
		{
			return _exploratoryTestStepManager.Update(testStep);
		}

		#endregion

		/// <summary>
		/// CheckIsExist runs before the repository read, so the existence check is made before any
		/// loading.
		/// </summary>
		public override ExploratoryTest Get(int entityId)
		{
			CheckIsExist(entityId, null);

			var exploratoryTest = _exploratoryTestRepository.Get(entityId);
			exploratoryTest.TestSteps = GetTestSteps(exploratoryTest.Id).ToArray();
			// The socket URL is only set when the config has a NotifySocketURL entry for the
			// current app code; otherwise the value from the repository stays.
			if (_configProvider.TryGetValue(_globalSettingsProvider.AppCode, "NotifySocketURL", out var socketURL))
				exploratoryTest.NotifySocketURL = socketURL;
			return exploratoryTest;
		}

		public override ExploratoryTest Add(ExploratoryTest entity)
		{
			// If the collection yields any session, that first session is returned as is and the
			// passed entity is not stored, so no second run is started here.
			var exploratoryTest = GetCollection(null).FirstOrDefault();

			if (exploratoryTest != null)
			{
				return exploratoryTest;
			}

			// The session is stored first because its new Id is needed as the TestId of each step.
			var addedEntity = base.Add(entity);

			// Null and empty step lists both skip the step insert.
			if (entity.TestSteps?.Any() == true)
			{
				foreach (var step in entity.TestSteps)
				{
					step.TestId = addedEntity.Id;
				}

				_exploratoryTestStepManager.Add((entity.TestSteps));
			}

			// Steps are reloaded from storage so the returned entity carries their stored Ids and
			// Seq order.
			addedEntity.TestSteps = GetTestSteps(addedEntity.Id).ToArray();

			// Starts the run right away, which also sends an ExploratoryTests notification for the
			// new session.
			StartRun(addedEntity.Id, addedEntity.ProjectId);

			return addedEntity;
		}

		public override ExploratoryTest Update(ExploratoryTest entity)
		{
			// Loads the stored steps through Get, so the same existence check as Get applies
			// before anything is changed.
			var currentTestSteps = Get(entity.Id).TestSteps.ToList();

			// A null step list leaves the stored steps untouched; an empty list removes them all,
			// since no current Id is found in it.
			if (entity.TestSteps != null)
			{
				// Removal runs before the add and update pass, so stored steps missing from the
				// incoming list are deleted before the rest are renumbered.
				RemoveUnexistingResults(entity, entity.TestSteps, currentTestSteps);

				AddOrUpdateExistingResults(entity, currentTestSteps);
			}

			// The base update saves only the session; the steps were written above, and they are
			// reloaded so the result shows their new Seq values.
			var updateResult = base.Update(entity);
			updateResult.TestSteps = GetTestSteps(updateResult.Id).ToArray();
			return updateResult;

		}

		/// <summary>
		/// Renumbers Seq from 1 in the order of test.TestSteps. For example, incoming steps [Id 5,
		/// new, Id 3] give Seq 1 to step 5, insert the new one with Seq 2, and give Seq 3 to step
		/// 3.
		/// </summary>
		private void AddOrUpdateExistingResults(ExploratoryTest test, IEnumerable<ExploratoryTestStep> currentTestSteps)
		{
			int index = 1;
			foreach (var testStep in test.TestSteps)
			{
				// An Id of 0 marks a step that is not stored yet; it is inserted as a fresh object
				// tied to test.Id and takes the current position.
				if (testStep.Id == 0)
				{
					_exploratoryTestStepManager.Add(new ExploratoryTestStep()
					{
						Seq = index,
						ActualResult = testStep.ActualResult,
						ExpectedResult = testStep.ExpectedResult,
						IsStoppedOnFail = testStep.IsStoppedOnFail,
						StatusCode = testStep.StatusCode,
						Step = testStep.Step,
						TestId = test.Id
					});
					index++;
					continue;
				}
				// An incoming Id that is not among the stored steps matches nothing, so nothing is
				// written for it, but its position is still counted.
				var result = currentTestSteps.FirstOrDefault(x => x.Id == testStep.Id);
				// The update is skipped when the match is the same object as the incoming step;
				// otherwise the fields are copied onto the stored copy.
				if (result != null && result != testStep)
				{
					result.StatusCode = testStep.StatusCode;
					result.ActualResult = testStep.ActualResult;
					result.ExpectedResult = testStep.ExpectedResult;
					result.IsStoppedOnFail = testStep.IsStoppedOnFail;
					result.Step = testStep.Step;
					// TestId is taken from the incoming step, not from test.Id as it is for
					// inserted steps.
					result.TestId = testStep.TestId;
					result.Seq = index;

					_exploratoryTestStepManager.Update(result);
				}
				index++;
			}
		}

		private void RemoveUnexistingResults(ExploratoryTest test, IEnumerable<ExploratoryTestStep> newTestSteps, IEnumerable<ExploratoryTestStep> currentTestSteps)
		{
			// Deletes each stored step whose Id does not appear among the incoming Ids.
			foreach (var teststep in currentTestSteps.Where(c => !newTestSteps.Select(s => s.Id).Contains(c.Id)))
			{
				_exploratoryTestStepManager.Remove(teststep.Id);
			}
		}

		public override IEnumerable<ExploratoryTest> GetCollection(Expression<Func<ExploratoryTest, bool>> whereExpression)
		{
			return GetCollection(whereExpression, (IPagingParams)null);
		}

		public override IEnumerable<ExploratoryTest> GetCollection(Expression<Func<ExploratoryTest, bool>> whereExpression, IPagingParams queryParams)
		{
			return GetCollection(whereExpression, queryParams, null, null);
		}

		public override IEnumerable<ExploratoryTest> GetCollection(Expression<Func<ExploratoryTest, bool>> whereExpression, IPagingParams queryParams,
																									 IEnumerable<ISortingParams<ExploratoryTest>> sorting)
		{
			return GetCollection(whereExpression, queryParams, sorting, null);
		}

		/// <summary>
		/// Every GetCollection overload above ends here, so each of them returns sessions with
		/// their steps filled in.
		/// </summary>
		public override IEnumerable<ExploratoryTest> GetCollection(Expression<Func<ExploratoryTest, bool>> whereExpression, IPagingParams queryParams,
																									 IEnumerable<ISortingParams<ExploratoryTest>> sorting, IEnumerable<IFieldParam<ExploratoryTest>> selectFields)
		{
			var result = base.GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();

			FillChildEntities(result);

			return result;
		}

		public override IEnumerable<ExploratoryTest> GetCollectionTruncated(Expression<Func<ExploratoryTest, bool>> whereExpression, IPagingParams queryParams,
			IEnumerable<ISortingParams<ExploratoryTest>> sorting, IEnumerable<IFieldParam<ExploratoryTest>> selectFields)
		{
			var result = base.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields).ToList();

			FillChildEntities(result);

			return result;
		}

		/// <summary>
		/// Loads the steps of all given sessions in one query and then splits them per session in
		/// memory, so a page of sessions costs one step query. A session with no steps gets an
		/// empty array.
		/// </summary>
		private void FillChildEntities(IEnumerable<ExploratoryTest> tests)
		{
			var arrayTestIds = tests.Select(t => t.Id).ToArray();

			var testSteps = _exploratoryTestStepManager.GetCollection(s => arrayTestIds.Contains(s.TestId)).ToList();

			foreach (var item in tests)
			{
				item.TestSteps = testSteps.Where(s => s.TestId == item.Id).ToArray();
			}
		}

		public IEnumerable<ExploratoryTest> GetCollectionWithPagingWithoutResults(Expression<Func<ExploratoryTest, bool>> whereExpression, IPagingParams queryParams)
		{
			// Calls the base query directly, so TestSteps are not filled in; the returned page is
			// then sorted by Id in memory.
			return base.GetCollection(whereExpression, queryParams).OrderBy(x => x.Id);
		}

		/// <summary>
		/// The lookup needs both the id and the project to match, so an id from another project
		/// throws as not found.
		/// </summary>
		public void StartRun(int testId, int projId)
		{
			var test = GetCollection(x => x.Id == testId && x.ProjectId == projId).FirstOrDefault();

			if (test == null)
			{
				throw new Exception($"The test run with the ID '{testId}' was not found.");
			}

			_exploratoryTestRepository.StartRun(test.Id);

			// Clients are notified only after the repository has changed the run state.
			_notificationSender.SendNotification(projId, "ExploratoryTests", test.Id);
		}

		public void StopRun(int testId, int projId)
		{
			var test = GetCollection(x => x.Id == testId && x.ProjectId == projId).FirstOrDefault();

			if (test == null)
			{
				throw new Exception($"The test run with the ID '{testId}' was not found.");
			}

			_exploratoryTestRepository.StopRun(test.Id);

			_notificationSender.SendNotification(projId, "ExploratoryTests", test.Id);
		}

		public void ResetTime(int testId, int projId)
		{
			var test = GetCollection(x => x.Id == testId && x.ProjectId == projId).FirstOrDefault();
			if (test == null)
			{
				throw new Exception($"The test run with the ID '{testId}' was not found.");
			}
			_exploratoryTestRepository.ResetTime(test.Id);
			_notificationSender.SendNotification(projId, "ExploratoryTests", test.Id);
		}

		/// <summary>
		/// Converts a session into a new Test with its steps, a TestRun, an updated first run item
		/// and its results, and then deletes the session. Returns the new Test Id.
		/// </summary>
		public int Finish(int exploratoryTestId)
		{
			var exploratoryTest = Get(exploratoryTestId);

			if (exploratoryTest == null)
			{
				throw new NotFoundException($"The entity {EntityCode.ExploratoryTest} with the ID {exploratoryTestId} was not found.");
			}

			List<ExploratoryTestStepStatus> stepStatuses;

			// With no steps, the status is left as loaded and the run is not stopped here.
			if (exploratoryTest.TestSteps != null && exploratoryTest.TestSteps.Length > 0)
			{
				stepStatuses = exploratoryTest.TestSteps.Select(x => x.StatusCode.ToExploratoryTestStepStatus()).ToList();

				// The run is stopped only when no step is NotExecuted. The session is then
				// reloaded so its stored timing values are used, and DateFinished is set to the
				// local time on the reloaded object.
				if (!stepStatuses.Contains(ExploratoryTestStepStatus.NotExecuted))
				{
					_exploratoryTestRepository.StopRun(exploratoryTest.Id);
					exploratoryTest = Get(exploratoryTestId);
					exploratoryTest.DateFinished = DateTime.Now;
				}

				// The statuses are taken from the first load; the step data there and after the
				// reload come from the same storage.
				exploratoryTest.StatusCode = CalculateExploratoryTestStatus(stepStatuses);
			}

			// The test definition is created before the run, because the run is added under the
			// new Test Id.
			var test = CreateTest(exploratoryTest);

			var testRun = new TestRun
			{
				TestConfigId = exploratoryTest.TestConfigId,
				ReleaseId = exploratoryTest.ReleaseId,
				RunningSince = exploratoryTest.RunningSince,
				ProjectId = exploratoryTest.ProjectId,
				CreateUserId = exploratoryTest.UserId
			};

			// Ties the run to the new test; the run items read below come from the object this
			// call returns.
			testRun = _testRunsRepository.Add(testRun, test.Id);
			testRun.StatusCode = CalculateTestRunStatus(exploratoryTest.StatusCode);
			testRun.DateStarted = exploratoryTest.DateStarted;
			// A missing finish date becomes DateTime.MinValue and a missing run time becomes 0 on
			// the run, while the run item below gets the nullable values as they are.
			testRun.DateFinished = exploratoryTest.DateFinished ?? DateTime.MinValue;
			testRun.RunTime = exploratoryTest.RunTime ?? 0;

			_testRunsRepository.Update(testRun);

			// Only the first run item is updated, with the session's own status.
			if (testRun.TestRunItems != null && testRun.TestRunItems.Length > 0)
			{
				var testRunItem = testRun.TestRunItems[0];
				testRunItem.StatusCode = exploratoryTest.StatusCode;
				testRunItem.RunByUserId = exploratoryTest.UserId;
				testRunItem.DateStarted = exploratoryTest.DateStarted;
				testRunItem.DateFinished = exploratoryTest.DateFinished;
				testRunItem.RunTime = exploratoryTest.RunTime;
				_testRunItemsRepository.Update(testRunItem);

				// Results are sorted by Seq so that position i lines up with session step i, which
				// is also sorted by Seq.
				var testrunResults = _testRunResultRepository.GetCollection(x => x.ProjectId == testRun.ProjectId && x.TestRunItemId == testRunItem.Id).OrderBy(x => x.Seq).ToList();
				// Results are copied only when the counts match; otherwise they keep whatever
				// values they already have.
				if (exploratoryTest.TestSteps != null && testrunResults.Count == exploratoryTest.TestSteps.Length)
				{
					for (int i = 0; i < testrunResults.Count; i++)
					{
						testrunResults[i].ActualResult = exploratoryTest.TestSteps[i].ActualResult;
						testrunResults[i].StatusCode = exploratoryTest.TestSteps[i].StatusCode;
						testrunResults[i] = _testRunResultRepository.Update(testrunResults[i]);
						// Each result takes the attachments of the session step in the same
						// position, read under the ExploratoryTestResult code.
						MoveAttachments(EntityCode.ExploratoryTestResult, exploratoryTest.TestSteps[i].Id, EntityCode.TestRunResult, testrunResults[i].Id);
					}
				}
			}

			// The session is deleted only after its data and attachments have been copied to the
			// test and run.
			Remove(exploratoryTest.Id);

			// Stats are refreshed last, after the run, run item and results have been written.
			_testRepository.UpdateTestStats(test.Id);

			return test.Id;
		}


		/// <summary>
		/// Builds a manual test at version 1 with status New, owned and created by the session's
		/// user. Each step copies text, Seq and expected result but not the actual result or
		/// status.
		/// </summary>
		private Test CreateTest(ExploratoryTest exploratoryTest)
		{
			var test = new Test
			{
				Title = exploratoryTest.Title,
				StatusCode = "New",
				IsActive = true,
				Version = 1,
				ExecutionType = "Manual",
				CreateUserId = exploratoryTest.UserId,
				OwnerUserId = exploratoryTest.UserId,
				UpdateUserId = exploratoryTest.UserId,
				ProjectId = exploratoryTest.ProjectId
			};

			if (test != null && exploratoryTest != null)
			{
				// Custom values are copied slot by slot for the length of the new test's array,
				// reading the same index from the session.
				for (int i = 0; i < test.CustomValues.Length; i++)
				{
					test.CustomValues[i] = exploratoryTest.CustomValues[i];
				}
			}

			test = _testRepository.Add(test);

			// The attachments are cloned only after the test is saved, because the new test Id is
			// the target key.
			MoveAttachments(EntityCode.ExploratoryTest, exploratoryTest.Id, EntityCode.Test, test.Id);

			if (exploratoryTest.TestSteps != null && exploratoryTest.TestSteps.Length > 0)
			{
				foreach (var ets in exploratoryTest.TestSteps)
				{
					TestStep testStep = new TestStep
					{
						Step = ets.Step,
						Seq = ets.Seq,
						IsStoppedOnFail = ets.IsStoppedOnFail,
						ExpectedResult = ets.ExpectedResult,
						ProjectId = ets.ProjectId,
						CreateUserId = ets.UserId,
						UpdateUserId = ets.UserId,
						TestId = test.Id
					};

					testStep = _testStepRepository.Add(testStep);

					MoveAttachments(EntityCode.ExploratoryTestStep, ets.Id, EntityCode.TestStep, testStep.Id);
				}
			}

			// One Tests Add notification is sent for the test, after all of its steps are stored.
			_notificationSender.SendNotification(test.ProjectId, "Tests", test.Id, "Add", null, null);

			return test;
		}

		/// <summary>
		/// The attachment query takes no filter here, so the request context alone selects the
		/// source: it is pointed at the source first and at the target for the clones. The caller's
		/// EntityCode and FKId are saved first and put back at the end.
		/// </summary>
		private void MoveAttachments(EntityCode entityCodeFrom, int fkIdFrom, EntityCode entityCodeTo, int fkIdTo)
		{
			var entityCode = _requestContext.EntityCode;
			var fkId = _requestContext.FKId;

			_requestContext.EntityCode = entityCodeFrom;
			_requestContext.FKId = fkIdFrom;

			var attachments = _attachmentManager.GetCollection(null);

			// When the source has no attachments the context is never set to the target and only
			// the restore runs.
			if (attachments.Any())
			{
				_requestContext.EntityCode = entityCodeTo;
				_requestContext.FKId = fkIdTo;

				foreach (var att in attachments)
				{
					_attachmentManager.CloneAttachment(att, fkIdTo, entityCodeTo);
				}
			}

			_requestContext.EntityCode = entityCode;
			_requestContext.FKId = fkId;
		}

		/// <summary>
		/// The checks are ordered by priority: any NotExecuted wins over Blocked, Blocked over
		/// Failed, and Failed over IncompletedBlocked. Everything else ends as IncompletedFailed.
		/// For example, statuses {Failed, Blocked} give Blocked. Only when every step passed is the
		/// session Passed.
		/// </summary>
		private string CalculateExploratoryTestStatus(List<ExploratoryTestStepStatus> stepStatuses)
		{
			ExploratoryTestStatus status;

			if (stepStatuses.All(x => x == ExploratoryTestStepStatus.Passed))
			{
				status = ExploratoryTestStatus.Passed;
			}
			else if (stepStatuses.Contains(ExploratoryTestStepStatus.NotExecuted))
			{
				status = ExploratoryTestStatus.InProgress;
			}
			else if (stepStatuses.Contains(ExploratoryTestStepStatus.Blocked))
			{
				status = ExploratoryTestStatus.Blocked;
			}
			else if (stepStatuses.Contains(ExploratoryTestStepStatus.Failed))
			{
				status = ExploratoryTestStatus.Failed;
			}
			else if (stepStatuses.Contains(ExploratoryTestStepStatus.IncompletedBlocked))
			{
				status = ExploratoryTestStatus.IncompletedBlocked;
			}
			else
			{
				status = ExploratoryTestStatus.IncompletedFailed;
			}

			return status.ConvertToString();
		}

		/// <summary>
		/// Only IncompletedFailed is changed, to NotExecuted; every other status passes through.
		/// For example, Blocked stays Blocked, while IncompletedFailed becomes NotExecuted.
		/// </summary>
		private string CalculateTestRunStatus(string testRunItemStatus)
		{
			if (testRunItemStatus.ToExploratoryTestStatus() == ExploratoryTestStatus.IncompletedFailed)
			{
				return ExploratoryTestStatus.NotExecuted.ConvertToString();
			}

			return testRunItemStatus;
		}
	}
}
