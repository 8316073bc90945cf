/*
 * Validates a defect's software version code against the "SoftwareVersion" category for the
 * defect's project through the inherited IsValidValidationCode, throwing when it is rejected. The
 * check is skipped for a null defect, an unchanged code on update, or a null or whitespace code.
 * The overload that receives the batch delegates to the single-defect check without reading the
 * list.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckSoftwareVersionCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckSoftwareVersionCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // Nothing to check for a null new defect.
                return;
            }

            //no validation except code change
            if (oldEntity != null && newEntity.SoftwareVersionCode == oldEntity.SoftwareVersionCode)
            {
                return;
            }

            // A blank version is accepted, so e.g. clearing "1.0" to "" on update passes without a
            // lookup.
            if (string.IsNullOrWhiteSpace(newEntity.SoftwareVersionCode))
            {
                return;
            }

            //custom cases
            if (!IsValidValidationCode(newEntity.ProjectId, "SoftwareVersion", newEntity.SoftwareVersionCode))
            {
                // Reached only for a non-blank code the base check rejected for this project.
                throw new Exception(string.Format("Invalid Software Version Code ('{0}'), please try again.", newEntity.SoftwareVersionCode));
            }
        }
        /// <summary>
        /// newEntities plays no part in the outcome.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
