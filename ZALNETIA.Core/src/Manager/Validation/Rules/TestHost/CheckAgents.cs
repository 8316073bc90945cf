namespace ZALNETIA.Core.Manager.Validation.Rules.TestHost
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.Validation;
    using ZALNETIA.Core.Contracts.Repository;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check test Host agents.
    /// </summary>
    public class CheckAgents : CommonValidationsBase, IValidationRule<Domain.TestHost>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckAgents"/> class.
        /// </summary>
        /// <param name="validationRepository">The <see cref="IValidationRepository"/>.</param>
        /// <param name="globalSettingsProvider">The <see cref="IGlobalSettingsProvider"/>.</param>
        public CheckAgents(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        /// <summary>
        /// Check fields.
        /// </summary>
        /// <param name="newEntity">The new  <see cref="Domain.TestHost"/>.</param>
        /// <param name="oldEntity">The old <see cref="Domain.TestHost"/>.</param>
        public void Check(Domain.TestHost newEntity, Domain.TestHost oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // A host with no agents, or a null list, passes.
            if (newEntity.Agents == null || !newEntity.Agents.Any())
            {
                return;
            }

            foreach (var agent in newEntity.Agents)
            {
                // Blank entries are skipped rather than rejected.
                if (!string.IsNullOrWhiteSpace(agent))
                {
                    // Agents are checked against project 0 under "TestAutomationAgent"; the first
                    // invalid one throws and the rest are not checked.
                    if (!this.IsValidValidationCode(0, "TestAutomationAgent", agent, null))
                    {
                        throw new Exception($"Invalid Test Automation Agent: ('{agent}').");
                    }
                }
            }
        }

        /// <inheritdoc />
        public void Check(Domain.TestHost newEntity, Domain.TestHost oldEntity, List<Domain.TestHost> newEntities)
        {
            // The list of other new entities is not used.
            this.Check(newEntity, oldEntity);
        }
    }
}
