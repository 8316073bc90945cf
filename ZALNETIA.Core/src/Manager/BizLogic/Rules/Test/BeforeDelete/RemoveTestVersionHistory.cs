/*
 * Before tests are removed, deletes their stored version records through the test version
 * repository. The single form removes versions one Id at a time, while the bulk form collects the
 * versions of all given tests and passes their Ids to one Remove call. When a new entity or list
 * is present it is returned unchanged and nothing is deleted.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete
{
    using Common = ZALNETIA.Common;

    public class RemoveTestVersionHistory : IBizPreRule<Common.Domain.Test>, IBizPreBulkRule<Common.Domain.Test>
    {
        private readonly ITestVersionRepository _testVersionRepository;

        public RemoveTestVersionHistory(ITestVersionRepository testVersionRepository)
        {
            _testVersionRepository = testVersionRepository;
        }        

        #region IBizPreRule<Test> membery

        public Common.Domain.Test Process(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
        {
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity == null)
            {
                return null;
            }

            var testId = oldEntity.Id;
            // Versions belong to a test when their TestId equals its Id; when there are none, the
            // rule does nothing.
            var testVersions = _testVersionRepository.GetCollection(x => x.TestId == testId).ToList();
            if (testVersions.Any())
            {
                foreach (var testVersion in testVersions)
                {
                    _testVersionRepository.Remove(testVersion.Id);
                }
            }

            return null;
        }

        public List<Common.Domain.Test> Process(List<Common.Domain.Test> newEntities, List<Common.Domain.Test> oldEntities)
        {
            if (newEntities != null)
            {
                return newEntities;
            }

            if (oldEntities == null)
            {
                return null;
            }            

            var testIds = oldEntities.Select(x => x.Id);
            var testVersions = _testVersionRepository.GetCollection(x => testIds.Contains(x.TestId));
            // Versions are found by TestId among the removed tests' Ids and only their Ids are
            // handed on, e.g. tests 4 and 9 with three versions between them give one call with
            // three Ids.
            _testVersionRepository.Remove(testVersions.Select(x => x.Id));

            return null;
        }
        #endregion
    }
}
