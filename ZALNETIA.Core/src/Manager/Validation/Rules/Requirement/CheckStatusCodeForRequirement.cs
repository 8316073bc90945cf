/*
 * Rejects a requirement whose StatusCode is not an accepted code for its project under the
 * 'FunctionalSpecStatus' key, throwing a plain Exception that names the value. A null entity, or a
 * StatusCode equal to the stored version's, passes without the lookup.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager.Validation;
using IGlobalSettingsProvider = ZALNETIA.Common.Contracts.IGlobalSettingsProvider;
using IValidationRepository = ZALNETIA.Core.Contracts.Repository.IValidationRepository;



namespace ZALNETIA.Core.Manager.Validation.Rules.Requirement
{
    public class CheckStatusCodeForRequirement : CommonValidationsBase, IValidationRule<Common.Domain.Requirement>
    {
        public CheckStatusCodeForRequirement(IValidationRepository validationRepository,
			IGlobalSettingsProvider globalSettingsProvider)
			: base(validationRepository, globalSettingsProvider)
        {

        }
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if ((newEntity == null)) return;
           
            // Unlike the grouping rules, there is no empty-value shortcut here, so a null or empty
            // StatusCode still goes to IsValidValidationCode when the entity is new or the value
            // changed.
            if ((oldEntity != null) &&
                (newEntity.StatusCode == oldEntity.StatusCode))
            {
                return;
            }

            if (!IsValidValidationCode(newEntity.ProjectId, "FunctionalSpecStatus", newEntity.StatusCode, null))
            {
                throw new Exception(string.Format("Invalid Status Code ('{0}'), please try again.", newEntity.StatusCode));
            }
        }

        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, List<Common.Domain.Requirement> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
