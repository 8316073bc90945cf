using System;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
	public class CheckExistenceOfTestRunDeforeDeleteTestSet : ValidationsBase<Common.Domain.TestSet>
	{
		private readonly ITestRunsRepository _testRunsRepository;

		public CheckExistenceOfTestRunDeforeDeleteTestSet(ITestRunsRepository testRunsRepository)
		{
			_testRunsRepository = testRunsRepository;
		}

		/// <summary>
		/// At the time of deleting the test set, there may already runs of a test set, they must be checked.
		/// They exist if there is at least one test run for the specified test set.
		/// </summary>
		public override void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
		{
			// A non-null new entity means a create or update, so this rule acts only on deletes.
			if (newEntity != null)
			{
				return;
			}

			if (oldEntity == null)
			{
				return;
			}

			// Matching on ProjectId as well as TestSetId limits the search to runs in the set's
			// own project.
			var testRuns = _testRunsRepository.GetCollection(x => x.TestSetId == oldEntity.Id && x.ProjectId == oldEntity.ProjectId);

			if (testRuns.Any())
			{
				throw new Exception("This test set cannot be deleted since it has been run in the past and deleting it would erase all the run history.  To remove this test set from view, uncheck the <b>Is Active</b> box on the Edit screen.");
			}
		}
	}
}
