/*
 * Validates the status code of a TestRun, but only when an existing run's code is changed.
 * Creation (no old entity) and updates that keep the same code return without checking. A changed
 * code must pass the base class's IsValidValidationCode check for the "TestRunStatus" code set in
 * the run's project; otherwise an exception naming the code is thrown.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRun
{
    public class CheckStatusCodeForTestRun : CommonValidationsBase, IValidationRule<Common.Domain.TestRun>
    {
        public CheckStatusCodeForTestRun(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {

        }

        public void Check(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // A new run with no old entity is not checked at all, so its initial status code
            // passes this rule.
            if (oldEntity == null)
            {
                return;
            }

            if (newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            if (!IsValidValidationCode(newEntity.ProjectId, "TestRunStatus", newEntity.StatusCode, null))
            {
                throw new Exception($"Invalid Status Code ('{newEntity.StatusCode}'), please try again.");
            }
        }

        /// <summary>
        /// The list of other new entities is ignored; only the single-entity check runs.
        /// </summary>
        public void Check(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity, List<Common.Domain.TestRun> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
