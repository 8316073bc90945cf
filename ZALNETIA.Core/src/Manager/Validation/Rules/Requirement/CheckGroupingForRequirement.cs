/*
 * Rejects a requirement whose Grouping is not an accepted code for its project under the
 * 'FunctionalSpecGroup' key, throwing a plain Exception that names the value. A null entity, an
 * empty Grouping, or a Grouping equal to the stored version's passes without the lookup, so only
 * new or changed values reach IsValidValidationCode.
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
    public class CheckGroupingForRequirement : CommonValidationsBase, IValidationRule<Common.Domain.Requirement>
    {
        public CheckGroupingForRequirement(IValidationRepository validationRepository,
			IGlobalSettingsProvider globalSettingsProvider)
			: base(validationRepository, globalSettingsProvider)
        {

        }
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if ((newEntity == null)) return;

            if (string.IsNullOrEmpty(newEntity.Grouping))
            {
                return;
            }

            // Unchanged values skip the lookup, so a stored Grouping that no longer validates does
            // not block other edits.
            if ((oldEntity != null) &&
                (newEntity.Grouping == oldEntity.Grouping))
            {
                return;
            }

            if (!IsValidValidationCode(newEntity.ProjectId, "FunctionalSpecGroup", newEntity.Grouping, null))
            {
                throw new Exception(string.Format("Invalid Grouping ('{0}'), please try again.", newEntity.Grouping));
            }
        }

        /// <summary>
        /// The batch overload ignores newEntities and checks each entity only against its own old
        /// version.
        /// </summary>
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, List<Common.Domain.Requirement> newEntities)
        {
            Check(newEntity, oldEntity); 
        }
    }
}
