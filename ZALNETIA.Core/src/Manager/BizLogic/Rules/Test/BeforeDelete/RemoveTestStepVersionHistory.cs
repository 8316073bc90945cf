/*
 * Runs as a pre-rule on a Test and acts only in the delete case, when no new entity is given but
 * an old one is. It fetches every step version whose TestId equals the old test's Id, removes them
 * one at a time through the version manager, and returns null.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete
{
    using System.Collections.Generic;
    using System.Linq;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    public class RemoveTestStepVersionHistory : IBizPreRule<ZALNETIA.Common.Domain.Test>
    {
        private readonly ITestStepVersionManager _testStepVersionManager;

        public RemoveTestStepVersionHistory(ITestStepVersionManager testStepVersionManager)
        {
            _testStepVersionManager = testStepVersionManager;
        }

        public ZALNETIA.Common.Domain.Test Process(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            // A non-null new entity means an add or update, so it is passed through unchanged and
            // no version is touched.
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity == null)
            {
                return null;
            }

            var testId = oldEntity.Id;
            var versions = _testStepVersionManager.GetCollection(x => x.TestId == testId).ToList();

            if (versions.Any())
            {
                foreach (var item in versions)
                {
                    _testStepVersionManager.Remove(item.Id);
                }
            }

            return null;
        }
    }
}
