/*
 * Before a custom field is deleted, removes the lookup data it owned, chosen by the field's type.
 * Inserts and updates pass through unchanged.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre
{
    public class DeleteLookupsForCustomField : IBizPreRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly IValidationManager _validationManager;
        private readonly ICustomFieldRepository _customFieldRepository;

        public DeleteLookupsForCustomField(
            IValidationManager validationManager,
            ICustomFieldRepository customFieldRepository)
        {
            _validationManager = validationManager;
            _customFieldRepository = customFieldRepository;
        }

        public ZALNETIA.Common.Domain.CustomField Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // Only deletes are acted on; an insert or update gets its new entity back untouched.
            if (newEntity != null)
            {
                return newEntity;
            }

            var oldEntityFieldType = oldEntity.FieldType;

            // Look Up and Multiselect fields clean up the named lookup list in their group. Field
            // Look Up fields delete field-based values keyed by entity code and Custom<number>.
            // Any other type has nothing to remove.
            switch (oldEntityFieldType)
            {
                case "Look Up":
                case "Multiselect":
                    _validationManager.CleanupLookups(oldEntity.GroupId, oldEntity.LookupName);
                    break;
                case "Field Look Up":
                    // AdHoc, compared case-insensitively, is replaced by AdHoc_Data, the same
                    // mapping applied to form names when grids are reset after a delete.
                    var entityCode = !string.Equals(oldEntity.EntityCode, EntityCode.AdHoc.ToString(), StringComparison.CurrentCultureIgnoreCase) ? oldEntity.EntityCode : EntityCode.AdHoc_Data.ToString();
                    var lookupName = $"Custom{oldEntity.Number}";
                    _customFieldRepository.DeleteFieldBasedValues(entityCode, lookupName, oldEntity.Number);
                    break;
            }

            // A delete returns null, matching the null newEntity it received.
            return null;
        }
    }
}
