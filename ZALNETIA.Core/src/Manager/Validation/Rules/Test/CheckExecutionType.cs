/*
 * Rejects a test whose execution type is not blank and is not accepted by the inherited code
 * lookup under the key "TestExecutionType", by throwing an exception; a null new test, and an
 * update that leaves the type unchanged, pass without any lookup.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Test
{
    public class CheckExecutionType : CommonValidationsBase, IValidationRule<Common.Domain.Test>
    {
        public CheckExecutionType(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // On update, an unchanged execution type is not checked again, so a stored value stays
            // accepted even if the lookup would now reject it.
            if (oldEntity != null && newEntity.ExecutionType == oldEntity.ExecutionType)
            {
                return;
            }

            // Blank or whitespace types pass, and only a non-blank value is looked up, under the
            // new test's project.
            if (!string.IsNullOrWhiteSpace(newEntity.ExecutionType) && !IsValidValidationCode(newEntity.ProjectId, "TestExecutionType", newEntity.ExecutionType))
            {
                throw new Exception(string.Format("Invalid execution type: ('{0}'), please try again.", newEntity.ExecutionType));
            }
        }

        /// <summary>
        /// The batch list is ignored, so each test is checked only against its own old version.
        /// </summary>
        public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity, List<Common.Domain.Test> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
