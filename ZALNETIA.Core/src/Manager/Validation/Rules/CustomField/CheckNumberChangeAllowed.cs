/*
 * Blocks changing a custom field's number on edit unless the field's entity code is one of the
 * eight listed codes.
 */
using System;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.CustomField {

    public class CheckNumberChangeAllowed : ValidationsBase<ZALNETIA.Common.Domain.CustomField> {

        public override void Check(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity) {
            // Only edits are checked: with no old entity there is no number to change from.
            if (newEntity == null || oldEntity == null) {
                return;
            }

            if (newEntity.Number == oldEntity.Number) {
                return;
            }

            var entityCode = newEntity.EntityCode;

            // Codes match exactly and are case-sensitive. Any other code, e.g. a field moved from
            // number 3 to 4 on an unlisted entity, throws with the entity's singular user-facing
            // name in the message.
            switch (entityCode) {
                case "Bugs":
                case "FunctionalSpecs":
                case "Tests":
                case "TestSchedules":
                case "TestSets":
                case "ProjectTasks":
                case "Releases":
                case "TestConfigurations": return;
                default: {
                        var entityNameSingular = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(entityCode);
                        throw new Exception($"A change of the custom field number is not allowed for entity {entityNameSingular}.");
                    }
            }

        }

    }

}
