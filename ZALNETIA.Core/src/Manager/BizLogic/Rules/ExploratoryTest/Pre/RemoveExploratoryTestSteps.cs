/*
 * Before an exploratory test is removed, deletes each of its steps through the step manager, one
 * Id at a time. An incoming new entity is passed through untouched, and steps are deleted only
 * when there is an old entity and no new one.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTest.Pre
{
    public class RemoveExploratoryTestSteps : IBizPreRule<ZALNETIA.Common.Domain.ExploratoryTest>
    {
        private readonly IExploratoryTestStepManager _exploratoryTestStepManager;

        public RemoveExploratoryTestSteps(IExploratoryTestStepManager exploratoryTestStepManager)
        {
            _exploratoryTestStepManager = exploratoryTestStepManager;
        }

        public ZALNETIA.Common.Domain.ExploratoryTest Process(ZALNETIA.Common.Domain.ExploratoryTest newEntity, ZALNETIA.Common.Domain.ExploratoryTest oldEntity)
        {
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity != null)
            {
                var testId = oldEntity.Id;
                // Steps are matched on TestId equal to the old test's Id; when none match, the
                // loop does nothing and null is still returned.
                var exploratoryTestSteps = _exploratoryTestStepManager.GetCollection(x => x.TestId == testId);
                foreach (var exploratoryTestStep in exploratoryTestSteps)
                {                    
                    _exploratoryTestStepManager.Remove(exploratoryTestStep.Id);
                }
            }

            return null;
        }
    }
}
