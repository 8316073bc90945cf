/*
 * Blocks deleting a test host that test schedules still use. It acts only when the new entity is
 * null and an old one exists. It looks up the IDs of projects in the host's department, then
 * counts schedules that reference the host within those projects.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using System;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestHost
{
    public class CheckDependentEntitiesByHost : ValidationsBase<Common.Domain.TestHost>
    {
        private readonly ITestScheduleRepository _testScheduleRepository;
        private readonly IProjectRepository _projectRepository;
        public CheckDependentEntitiesByHost(ITestScheduleRepository testScheduleRepository
            ,IProjectRepository projectRepository)
        {
            _testScheduleRepository = testScheduleRepository;
            _projectRepository = projectRepository;
        }

        public override void Check(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            //delete host
            if (newEntity != null)
            {
                return;
            }
            if (oldEntity == null)
            {
                return;
            }
            var deptId = oldEntity.DeptId;
            var hostId = oldEntity.Id;

            // Only schedules in projects of the host's department are counted. A schedule of
            // another department that uses the same HostId does not block the delete.
            var projects = _projectRepository.GetCollection(x => x.DeptId == deptId).Select(x => x.Id);

            var relatedTestCases =
                _testScheduleRepository.Count(
                    x =>
                    x.HostId == hostId && projects.Contains(x.ProjectId));
            // Any nonzero count throws, so a single schedule is enough to block the delete.
            if (relatedTestCases != 0)
            {
                throw new Exception("You cannot delete the host, because it relates to another entity.");
            }
        }
    }
}
