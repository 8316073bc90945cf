/*
 * Rejects an automation whose agent is already used by another automation of the same test, then
 * requires a non-blank agent to be a valid code in the TestAutomationAgent validation list of the
 * shared base class. Both checks run on create and on any update that changes the agent. On an
 * update with an unchanged agent, both checks are skipped.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.Automation
{
	public class CheckAgent : CommonValidationsBase, IValidationRule<ZALNETIA.Common.Domain.Automation>
    {
        private readonly IAutomationRepository _automationRepository;

        public CheckAgent(IAutomationRepository automationRepository, IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
            _automationRepository = automationRepository;
        }

        public void Check(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // A non-null oldEntity marks an update, and only a changed agent is checked again.
            if (oldEntity != null && newEntity.Agent == oldEntity.Agent)
            {
                return;
            }

            var testId = newEntity.TestId;
            var automationId = newEntity.Id;
            var agent = newEntity.Agent;
            // Contains matches substrings, so an existing agent "JUnit (Selenium)" counts against
            // a new agent "JUnit". Excluding its own Id keeps an update from matching itself.
            if (_automationRepository.Count(x => x.TestId == testId && x.Agent.Contains(agent) && x.Id != automationId) > 0)
            {
                throw new ArgumentException($"The test agent '{newEntity.Agent}' has already been automated.");
            }

            if (!string.IsNullOrWhiteSpace(newEntity.Agent) && !IsValidValidationCode(0, "TestAutomationAgent", newEntity.Agent))
            {
                throw new Exception($"Invalid Test Automation Agent: ('{newEntity.Agent}').");
            }
        }

        /// <summary>
        /// The batch overload ignores newEntities and checks each entity alone.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity, List<ZALNETIA.Common.Domain.Automation> newEntities)
        {
			Check(newEntity, oldEntity);
        }
    }
}
