/*
 * Before tests are removed, deletes their test steps, one test at a time or as a list. In the
 * single form each step goes through the test step manager's Remove while the shared request
 * context is switched to that step and afterwards restored; the list form hands every matching
 * step to one BulkRemove call without touching the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete
{
    using Common = ZALNETIA.Common;

    public class RemoveTestSteps: IBizPreRule<Common.Domain.Test>, IBizPreBulkRule<Common.Domain.Test>
    {
        private readonly ITestStepManager _testStepManager;
        private readonly ILorbevelRequestContext _context;

        public RemoveTestSteps(ITestStepManager testStepManager, ILorbevelRequestContext context)
        {
            _testStepManager = testStepManager;
            _context = context;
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
            // The steps are listed up front, so the context is saved and swapped only if the test
            // has any.
            var testSteps = _testStepManager.GetCollection(x => x.TestId == testId).ToList();
            if (testSteps.Any())
            {
                var orgEntityCode = _context.EntityCode;
                var orgFkId = _context.FKId;
                // Each Remove sees EntityCode TestStep and FKId set to the step being removed; the
                // test's own code and FKId come back once the loop ends.
                _context.EntityCode = EntityCode.TestStep;

                foreach (var testStep in testSteps)
                {
                    _context.FKId = testStep.Id;
                    _testStepManager.Remove(testStep.Id);                    
                }
                _context.EntityCode = orgEntityCode;
                _context.FKId = orgFkId;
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

            // A step is matched when its TestId is among the Ids of the old tests.
            var testSteps = _testStepManager.GetCollection(x => testIds.Contains(x.TestId));
            _testStepManager.BulkRemove(testSteps, false);

            return null;
        }
        #endregion
    }
}
