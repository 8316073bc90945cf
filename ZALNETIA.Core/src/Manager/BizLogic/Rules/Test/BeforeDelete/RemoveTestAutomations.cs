/*
 * Before tests are removed, deletes their automations, singly or in bulk. The single form removes
 * each automation through the secured automation manager while the shared request context points
 * at it, then restores the context; the bulk form passes all matches to one BulkRemove call and
 * leaves the context untouched.
 */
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

    public class RemoveTestAutomations : IBizPreRule<Common.Domain.Test>, IBizPreBulkRule<Common.Domain.Test>
    {
        private readonly ISecuredAutomationManager _securedAutomationManager;
        private readonly ILorbevelRequestContext _context;

        public RemoveTestAutomations(ISecuredAutomationManager securedAutomationManager, ILorbevelRequestContext context)
        {
            _securedAutomationManager = securedAutomationManager;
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
            // The list is materialized so it can be checked for emptiness and then walked; the
            // context is changed only when at least one automation exists.
            var automations = _securedAutomationManager.GetCollection(x => x.TestId == testId).ToList();
            if (automations.Any())
            {
                var orgEntityCode = _context.EntityCode;
                var orgFkId = _context.FKId;
                // During each Remove the context reads as an Automation whose FKId is that
                // automation's Id, so code reached from Remove sees the automation rather than the
                // test; the saved values are written back after the loop.
                _context.EntityCode = EntityCode.Automation;

                foreach (var automation in automations)
                {
                    _context.FKId = automation.Id;
                    _securedAutomationManager.Remove(automation.Id);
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

            // Matches automations whose TestId is any of the removed tests' Ids.
            var automations = _securedAutomationManager.GetCollection(x => testIds.Contains(x.TestId));
            _securedAutomationManager.BulkRemove(automations, false);

            return null;
        }
        #endregion
    }
}
