/*
 * Pre-save rule for test host deletion that detaches the host from test runs. It finds the test
 * runs in the host department's projects whose HostId is the host, sets that to null and saves
 * them in one update. Creates and updates pass through unchanged.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre
{
    using System;
    using System.Linq;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;

    public class UpdateTestRunsBeforeDeleteTestHost : IBizPreRule<ZALNETIA.Common.Domain.TestHost>
    {
        private readonly ITestRunsRepository _testRunsRepository;
        private readonly IProjectRepository _projectRepository;

        public UpdateTestRunsBeforeDeleteTestHost(ITestRunsRepository testRunsRepository, IProjectRepository projectRepository)
        {
            this._testRunsRepository = testRunsRepository;
            this._projectRepository  = projectRepository;
        }

        public ZALNETIA.Common.Domain.TestHost Process(ZALNETIA.Common.Domain.TestHost newEntity, ZALNETIA.Common.Domain.TestHost oldEntity)
        {
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity == null)
            {
                return null;
            }

            var id     = oldEntity.Id;
            var deptId = oldEntity.DeptId;

            var projects = this._projectRepository.GetCollection(x => x.DeptId == deptId).Select(x => x.Id);

            // The runs are limited to projects of the host's own department, taken from the old
            // entity rather than from the request.
            var testRuns = this._testRunsRepository.GetCollection(x => x.HostId == id && projects.Contains(x.ProjectId)).ToList();

            if (testRuns.Any())
            {
                foreach (var testRun in testRuns)
                {
                    testRun.HostId = null;
                }

                this._testRunsRepository.Update(testRuns);
            }

            // A delete always returns null, the same as the incoming new entity.
            return null;
        }
    }
}
