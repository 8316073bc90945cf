/*
 * Pre-save rule for test host deletion (no new entity, an old one present) that clears the host
 * reference from test run items. It goes from the host's department to its project ids, then to
 * the test runs of those projects, then to the items pointing at the host. It sets their HostId to
 * null and saves them in one update call.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre
{
    using System;
    using System.Linq;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;

    public class UpdateTestRunItemsBeforeDeleteTestHost : IBizPreRule<ZALNETIA.Common.Domain.TestHost>
    {
        private readonly ITestRunsRepository _testRunsRepository;
        private readonly ITestRunItemsRepository _testRunItemsRepository;
        private readonly IProjectRepository _projectRepository;

        public UpdateTestRunItemsBeforeDeleteTestHost(ITestRunsRepository testRunsRepository, IProjectRepository projectRepository, ITestRunItemsRepository testRunItemsRepository)
        {
            this._testRunsRepository     = testRunsRepository;
            this._testRunItemsRepository = testRunItemsRepository;
            this._projectRepository      = projectRepository;
        }

        public ZALNETIA.Common.Domain.TestHost Process(ZALNETIA.Common.Domain.TestHost newEntity, ZALNETIA.Common.Domain.TestHost oldEntity)
        {
            // Creates and updates pass through unchanged; only deletes are handled.
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity is null)
            {
                return null;
            }

            var deptId = oldEntity.DeptId;
            var id     = oldEntity.Id;

            var projects = this._projectRepository.GetCollection(x => x.DeptId == deptId).Select(x => x.Id);

            var testRuns = this._testRunsRepository.GetCollection(x => projects.Contains(x.ProjectId)).Select(x => x.Id);

            // Only items in test runs of the host department's projects are cleared. ToList
            // materialises them so they can be edited and then passed to Update.
            var testRunItems = this._testRunItemsRepository.GetCollection(x => x.HostId == id && testRuns.Contains(x.TestRunId)).ToList();
            if (testRunItems.Any())
            {
                foreach (var testRunItem in testRunItems)
                {
                    testRunItem.HostId = null;
                }

                this._testRunItemsRepository.Update(testRunItems);
            }

            // Returns null, the same as the null new entity of a delete.
            return null;
        }
    }
}
