/*
 * Validates a defect's status code against the "BugStatus" category for the defect's project via
 * the inherited IsValidValidationCode and throws on rejection. It runs on creation or when the
 * status changed. It has no blank-code skip, so a null or whitespace status is also passed to the
 * base check, and whether that passes depends on that check. The list overload forwards to the
 * two-argument check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckStatusCodeForDefect : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {
        public CheckStatusCodeForDefect(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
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
            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }
            //custom cases
            if (!IsValidValidationCode(newEntity.ProjectId, "BugStatus", newEntity.StatusCode))
            {
                // This also fires for an empty status whenever the base check rejects it.
                throw new Exception(string.Format("Invalid Status Code ('{0}'), please try again.", newEntity.StatusCode));
            }
        }
        /// <summary>
        /// The batch is ignored; only this defect and its old version are compared.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion

    }
}
