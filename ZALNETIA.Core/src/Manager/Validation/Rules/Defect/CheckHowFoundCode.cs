/*
 * Validates a defect's how-found code against the "BugHowFound" category for the defect's project
 * through the inherited IsValidValidationCode, throwing when it is rejected. Validation happens
 * only when there is no old defect or the code differs from the old one, and a null or whitespace
 * code always passes. The three-argument overload just forwards to the two-argument check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckHowFoundCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckHowFoundCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // A null new defect passes without any lookup.
                return;
            }

            //no validation except code change
            if (oldEntity != null && newEntity.HowFoundCode == oldEntity.HowFoundCode)
            {
                return;
            }
            //custom cases
            if (!string.IsNullOrWhiteSpace(newEntity.HowFoundCode) && !IsValidValidationCode(newEntity.ProjectId, "BugHowFound", newEntity.HowFoundCode))
            {
                // Only a non-blank, changed code that the project does not accept gets here.
                throw new Exception(string.Format("Invalid How Found Code ('{0}'), please try again.", newEntity.HowFoundCode));
            }
        }
        /// <summary>
        /// The batch list is ignored, so duplicates within one batch are not compared here.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
