/*
 * Validates a defect's severity code against the "BugSeverity" category for the defect's project
 * with the inherited IsValidValidationCode, and throws on rejection. Three early returns come
 * first: a null new defect, an unchanged code on update, and a blank code. The list overload
 * ignores the batch and forwards to the two-argument check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckSeverityCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckSeverityCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // A null new defect is accepted.
                return;
            }

            //no validation except code change
            if (oldEntity != null && newEntity.SeverityCode == oldEntity.SeverityCode)
            {
                return;
            }

            // A blank severity is allowed, so the category lookup is never asked about an empty
            // code.
            if (string.IsNullOrWhiteSpace(newEntity.SeverityCode))
            {
                return;
            }
            //custom cases
            if (!IsValidValidationCode(newEntity.ProjectId, "BugSeverity", newEntity.SeverityCode))
            {
                // Only a non-blank, new or changed severity the project rejects reaches this
                // throw.
                throw new Exception(string.Format("Invalid Severity Code ('{0}'), please try again.", newEntity.SeverityCode));
            }
        }
        /// <summary>
        /// The batch is unused; each defect is judged alone.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
