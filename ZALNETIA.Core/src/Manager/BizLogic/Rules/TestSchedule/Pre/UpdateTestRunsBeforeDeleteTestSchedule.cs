/*
 * Clears the schedule id on every test run in the same project that points at a schedule being
 * deleted, using one repository update. A save with a new entity is passed through unchanged.
 */
using System.Linq;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule.Pre
{
    public class UpdateTestRunsBeforeDeleteTestSchedule : IBizPreRule<ZALNETIA.Common.Domain.TestSchedule>
    {
        private readonly ITestRunsRepository _testRunsRepository;

        public UpdateTestRunsBeforeDeleteTestSchedule(ITestRunsRepository testRunsRepository)
        {
            _testRunsRepository = testRunsRepository;
        }

        public ZALNETIA.Common.Domain.TestSchedule Process(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity != null) return newEntity;
            if (oldEntity == null) return null;

            var testScheduleId = oldEntity.Id;
            var projId = oldEntity.ProjectId;

            // Also filtering on project id limits the change to runs in the schedule's own
            // project.
            var testRuns = _testRunsRepository.GetCollection(x => x.ScheduleId == testScheduleId && x.ProjectId == projId)
                .ToList();

            // Update Schedule Id as null of related test run to allow deletion of Test Schedule
            if (!testRuns.Any()) return null;

            foreach (var testRun in testRuns)
            {
                testRun.ScheduleId = null;
            }

            _testRunsRepository.Update(testRuns);
            // The delete path returns null here and also when no runs match.
            return null;
        }
    }
}
