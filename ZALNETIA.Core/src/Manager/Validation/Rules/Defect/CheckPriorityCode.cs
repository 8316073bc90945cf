/*
 * Validates a defect's priority code against the "BugPriority" category for the defect's project
 * via the inherited IsValidValidationCode, and throws on rejection. The rule acts only when there
 * is no old defect or the priority code changed, and a null or whitespace code passes. The list
 * overload forwards to the two-argument check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckPriorityCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {
        public CheckPriorityCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // A null new defect passes silently.
                return;
            }
            //no validation except code change
            if (oldEntity != null && newEntity.PriorityCode == oldEntity.PriorityCode)
            {
                return;
            }
            //custom cases
            if (!string.IsNullOrWhiteSpace(newEntity.PriorityCode) && !IsValidValidationCode(newEntity.ProjectId, "BugPriority", newEntity.PriorityCode))
            {
                // Only a changed, non-blank code that the project does not accept reaches this
                // throw.
                throw new Exception(string.Format("Invalid Priority Code ('{0}'), please try again.", newEntity.PriorityCode));
            }
        }
        /// <summary>
        /// The batch argument is ignored; each defect is checked on its own.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion

    }
}
