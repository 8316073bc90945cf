/*
 * Rejects a requirement whose SubGrouping is not an accepted code for its project under the
 * 'FunctionalSpecSGroup' key, throwing a plain Exception with the value in the message. A null
 * entity, an empty SubGrouping, or one unchanged from the stored version passes without the
 * lookup.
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
    public class CheckSubGroupingForRequirement : CommonValidationsBase, IValidationRule<Common.Domain.Requirement>
    {
        public CheckSubGroupingForRequirement(IValidationRepository validationRepository,
			IGlobalSettingsProvider globalSettingsProvider)
			: base(validationRepository, globalSettingsProvider)
        {

        }
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if ((newEntity == null)) return;

            // An empty SubGrouping counts as valid, so clearing the field never fails this rule.
            if (string.IsNullOrEmpty(newEntity.SubGrouping))
            {
                return;
            }

            if ((oldEntity != null) &&
                (newEntity.SubGrouping == oldEntity.SubGrouping))
            {
                return;
            }

            if (!IsValidValidationCode(newEntity.ProjectId, "FunctionalSpecSGroup", newEntity.SubGrouping, null))
            {
                throw new Exception(string.Format("Invalid Sub Grouping ('{0}'), please try again.", newEntity.SubGrouping));
            }
        }

        /// <summary>
        /// newEntities is not used, so each entity in a batch is checked only against its own old
        /// version.
        /// </summary>
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, List<Common.Domain.Requirement> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
