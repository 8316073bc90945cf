/*
 * Rejects a TestRun whose schedule id does not match a schedule in the run's own project. The
 * lookup runs only for a new run or when the id changed, and only for a non-null, non-zero id; in
 * every other case nothing is checked.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRun
{
    public class CheckScheduleIdForTestRun : ValidationsBase<Common.Domain.TestRun>
    {
        private readonly ITestScheduleRepository _testScheduleRepository;

        public CheckScheduleIdForTestRun(ITestScheduleRepository testScheduleRepository)
        {
            _testScheduleRepository = testScheduleRepository;
        }

        public override void Check(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // On an update that leaves ScheduleId unchanged, the repository query is skipped.
            if (oldEntity != null && newEntity.ScheduleId == oldEntity.ScheduleId)
            {
                return;
            }

            // Null and 0 are both treated as "no schedule" and accepted without a lookup.
            if (newEntity.ScheduleId.HasValue && newEntity.ScheduleId != 0)
            {
                var id = newEntity.ScheduleId.Value;
                var projId = newEntity.ProjectId;

                // Matching on ProjectId as well as Id means a schedule from another project counts
                // as missing.
                if (_testScheduleRepository.Count(x => x.Id == id && x.ProjectId == projId) == 0)
                {
                    throw new Exception($"Invalid schedule ID ('{newEntity.ScheduleId}'), please try again.");
                }
            }
        }
    }
}
