/*
 * Rejects a Test whose TestType is not a known "TestTestType" code for the test's project, using
 * the lookup inherited from CommonValidationsBase. Only new tests and updates that change the type
 * are looked up, and a null or whitespace type is allowed.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Test
{
    public class CheckTestType : CommonValidationsBase, IValidationRule<Common.Domain.Test>
    {
        public CheckTestType(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // When oldEntity is null the entity is new, so its type is always checked if it is not
            // blank.
            if (oldEntity != null && newEntity.TestType == oldEntity.TestType)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(newEntity.TestType))
            {
                if (!IsValidValidationCode(newEntity.ProjectId, "TestTestType", newEntity.TestType, null))
                {
                    throw new Exception($"Invalid test type: ('{newEntity.TestType}'), please try again.");
                }
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload; the batch list plays no part.
        /// </summary>
        public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity, List<Common.Domain.Test> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
