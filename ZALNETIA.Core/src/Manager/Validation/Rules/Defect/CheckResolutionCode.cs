/*
 * Validates a defect's resolution code against the "BugResolution" category for the defect's
 * project through the inherited IsValidValidationCode, throwing when it is rejected. The lookup is
 * skipped when the code matches the old defect's, or when it is null or whitespace. The overload
 * taking the batch delegates to the single-defect check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckResolutionCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckResolutionCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // No check for a null new defect.
                return;
            }

            //no validation except code change
            if (oldEntity != null && newEntity.ResolutionCode == oldEntity.ResolutionCode)
            {
                return;
            }

            //custom cases
            if (!string.IsNullOrWhiteSpace(newEntity.ResolutionCode) && !IsValidValidationCode(newEntity.ProjectId, "BugResolution", newEntity.ResolutionCode))
            {
                // E.g. updating from "FIXED" to "Z" where "Z" is not a resolution code for the
                // project fails here.
                throw new Exception(string.Format("Invalid Resolution Code ('{0}'), please try again.", newEntity.ResolutionCode));
            }
        }
        /// <summary>
        /// The other defects in newEntities are not consulted.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
