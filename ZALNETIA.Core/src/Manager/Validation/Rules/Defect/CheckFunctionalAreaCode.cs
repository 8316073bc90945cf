/*
 * Validates a defect's functional area code against the "FunctionalArea" category for the defect's
 * project, using the inherited IsValidValidationCode, and throws when the code is rejected. The
 * check runs only for a new defect (no old entity) or when the code changed, and a blank code is
 * accepted. The list overload ignores the batch and runs the same single-defect check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckFunctionalAreaCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckFunctionalAreaCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            // A null new defect has nothing to check, so the rule passes.
            if (newEntity == null)
            {
                return;
            }
            //no validation except code change
            if (oldEntity != null && newEntity.FunctionalAreaCode == oldEntity.FunctionalAreaCode)
            {
                return;
            }
            //custom cases
            if (!string.IsNullOrWhiteSpace(newEntity.FunctionalAreaCode) && !IsValidValidationCode(newEntity.ProjectId, "FunctionalArea", newEntity.FunctionalAreaCode))
            {
                // Reached only for a non-blank code the base check rejected; e.g. changing "A" to
                // "B" where "B" is not valid for the project fails here.
                throw new Exception(string.Format("Invalid Functional Area Code ('{0}'), please try again.", newEntity.FunctionalAreaCode));
            }
        }
        /// <summary>
        /// The other defects in the batch are not consulted; each defect is judged alone.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
