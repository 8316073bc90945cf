/*
 * When a schedule is deleted (no new entity, an old one present), its test runs are detached
 * rather than deleted. Each run matching both the schedule Id and the project Id gets a null
 * ScheduleId, and all of them are written back in one bulk Update. Otherwise the new entity is
 * returned as is, or null when both entities are null.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule
{
    using System.Linq;
    using Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Common.Domain;
    using Contracts.Repository;

    public class UpdateTestRunsBeforeDeleteTestSchedule : IBizPreRule<ZALNETIA.Common.Domain.TestSchedule>
    {
        private readonly ITestRunsRepository _testRunsRepository;

        public UpdateTestRunsBeforeDeleteTestSchedule(ITestRunsRepository testRunsRepository)
        {
            _testRunsRepository = testRunsRepository;
        }

        public ZALNETIA.Common.Domain.TestSchedule Process(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity == null)
            {
                return null;
            }

            var schedId = oldEntity.Id;
            var projId = oldEntity.ProjectId;
            // Filtering on ProjectId as well as ScheduleId leaves runs of other projects untouched
            // even if their ScheduleId matches.
            var testRuns = _testRunsRepository.GetCollection(x => x.ScheduleId == schedId
                && x.ProjectId == projId).ToList();
            if (testRuns.Any())
            {
                foreach (var testRun in testRuns)
                {
                    testRun.ScheduleId = null;
                }

                _testRunsRepository.Update(testRuns);
            }

            return null;
        }
    }
}
