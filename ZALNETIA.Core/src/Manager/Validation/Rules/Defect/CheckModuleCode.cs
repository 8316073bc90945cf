/*
 * Validates a defect's module code against the "BugModule" category for the defect's project
 * through the inherited IsValidValidationCode, throwing when it is rejected. The code is checked
 * only on creation or when it changed, and a blank code is accepted. The overload that receives
 * the whole batch runs the same per-defect check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckModuleCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckModuleCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // A null new defect is accepted without a lookup.
                return;
            }

            //no validation except code change
            if (oldEntity != null && newEntity.ModuleCode == oldEntity.ModuleCode)
            {
                return;
            }

            //custom cases
            if (!string.IsNullOrWhiteSpace(newEntity.ModuleCode) && !IsValidValidationCode(newEntity.ProjectId, "BugModule", newEntity.ModuleCode))
            {
                // Clearing the code on update never gets here, because a blank code skips the
                // lookup.
                throw new Exception(string.Format("Invalid Module Code ('{0}'), please try again.", newEntity.ModuleCode));
            }
        }
        /// <summary>
        /// newEntities is unused; only this defect and its old version matter.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
