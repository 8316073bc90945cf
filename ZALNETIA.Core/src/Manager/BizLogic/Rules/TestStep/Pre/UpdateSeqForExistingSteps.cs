/*
 * Keeps a test's steps numbered 1..n without gaps when one step is created, moved or deleted.
 * Process maps the new/old pair to an operation. UpdateSeq then loads the stored steps in Seq
 * order, inserts an empty placeholder at the target slot or removes the step, and renumbers the
 * rest by position. It saves only the steps whose Seq changed.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre
{
    using Common = ZALNETIA.Common;

	public class UpdateSeqForExistingSteps : IBizPreRule<Common.Domain.TestStep>
	{
		private readonly ITestStepRepository _testStepRepository;
		private readonly ILorbevelRequestContext _lorbevelRequestContext;
		private readonly ISortingParamsFactory _sortingParamsFactory;

		public UpdateSeqForExistingSteps(
			ITestStepRepository testStepRepository,
			ILorbevelRequestContext lorbevelRequestContext,
			ISortingParamsFactory sortingParamsFactory)
		{
			_testStepRepository = testStepRepository;
			_lorbevelRequestContext = lorbevelRequestContext;
			_sortingParamsFactory = sortingParamsFactory;
		}

		public Common.Domain.TestStep Process(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			// A create has only newEntity, an update has both, and a delete has only oldEntity;
			// the entity itself is returned unchanged.
			if (newEntity != null && oldEntity == null)
			{
				UpdateSeq(Operations.PostOneStep, newEntity.Seq, newEntity.TestId, newEntity.Id);
			}

			else if (newEntity != null && oldEntity != null)
			{
				UpdateSeq(Operations.UpdateStep, newEntity.Seq, newEntity.TestId, newEntity.Id);
			}

			else if (newEntity == null && oldEntity != null)
			{
				UpdateSeq(Operations.RemoveStep, oldEntity.Seq, oldEntity.TestId, oldEntity.Id);
			}

			return newEntity;
		}

		private enum Operations
		{
			PostOneStep,
			UpdateStep,
			RemoveStep
		}

		private void UpdateSeq(Operations operation, int seq, int testId, int stepId)
		{
			// A zero Seq on a create or update leaves the other steps alone.
			if (seq == 0 && operation != Operations.RemoveStep)
				return;

			var stepsForTest = GetStepsForTest(testId).ToList();
			if (!stepsForTest.Any() && operation != Operations.UpdateStep)
				return;  // if we don't have other steps and we don't need to replace the step we can just go away

			if (operation == Operations.UpdateStep)
			{
				// An update that keeps the step's stored Seq changes nothing.
				if (!stepsForTest.Any() || stepsForTest.Exists(x => x.Id == stepId && x.Seq == seq))
					return; // while updating one step seq may not be updated or changed to 0 that leads to problems
			}

			int seqIndex = seq - 1;

			switch (operation)
			{
				case Operations.PostOneStep:
					// A Seq past the end is clamped, so the placeholder is appended; with 3 steps
					// and Seq 9, it goes at index 3, which is slot 4.
					if (seqIndex > stepsForTest.Count)
						seqIndex = stepsForTest.Count;

					// The placeholder holds the new step's slot and is skipped when the
					// renumbered steps are saved.
					stepsForTest.Insert(seqIndex, new Common.Domain.TestStep());
					break;

				case Operations.UpdateStep:
					// Moving step A from 1 to 2 among A, B, C drops A and puts a placeholder at
					// index 1, giving B, _, C, so B becomes 1 and C stays 3. If the slot is past
					// the end, no placeholder is inserted.
					stepsForTest.RemoveAll(x => x.Id == stepId);

					if (seqIndex < stepsForTest.Count)
						stepsForTest.Insert(seqIndex, new Common.Domain.TestStep());
					break;

				case Operations.RemoveStep:
					stepsForTest.RemoveAll(x => x.Id == stepId);
					break;
			}

			var changedSteps = new List<Common.Domain.TestStep>();
			int index = 1;
			foreach (var stepForTest in stepsForTest)
			{
				// Placeholders have Id 0 and are not saved, but they still take an index. Only
				// steps whose Seq differs from their position are stamped with the time and, for a
				// user who is neither no-access nor system, with the user id.
				if (stepForTest.Id != 0 && stepForTest.Seq != index)
				{
					stepForTest.Seq = index;
					stepForTest.DateUpdated = DateTime.Now;
					if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
						stepForTest.UpdateUserId = _lorbevelRequestContext.UserId;
					changedSteps.Add(stepForTest);
				}
				index++;
			}
			_testStepRepository.Update(changedSteps);
		}

		private IEnumerable<Common.Domain.TestStep> GetStepsForTest(int testId)
		{
			var sortingParams = _sortingParamsFactory.CreateSortingParams<Common.Domain.TestStep>(x => x.Seq, ascending: true);
			return _testStepRepository.GetCollection(ts => ts.TestId == testId, paging: null, sorting: sortingParams, selectFields: null);
		}
	}
}
