/*
 * Rejects a test schedule whose Agents value is set but is refused by the base class's
 * validation-code lookup for "TestAutomationAgent", throwing an exception that quotes the rejected
 * value.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSchedule
{
    public class CheckAgentForTestSchedule : CommonValidationsBase, IValidationRule<Common.Domain.TestSchedule>
    {
        public CheckAgentForTestSchedule(IValidationRepository validationRepository,
                                         IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity == null) return;
            // On update, an unchanged Agents string skips the lookup. String == compares by value,
            // so equal text counts as unchanged.
            if (oldEntity != null && newEntity.Agents == oldEntity.Agents) return;

            // Blank or whitespace Agents is allowed. The lookup gets 0 as its first argument,
            // where the TestSet rules pass ProjectId.
            if (!string.IsNullOrWhiteSpace(newEntity.Agents) && !IsValidValidationCode(0, "TestAutomationAgent", newEntity.Agents))
            {
                throw new Exception(string.Format("Invalid Test Automation Agent: ('{0}').", newEntity.Agents));                
            }
        }

        /// <summary>
        /// The batch list is ignored, and each schedule is checked on its own.
        /// </summary>
        public void Check(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity, List<Common.Domain.TestSchedule> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
