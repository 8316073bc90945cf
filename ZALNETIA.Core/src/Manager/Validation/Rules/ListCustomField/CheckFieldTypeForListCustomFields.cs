/*
 * Rejects a list custom field whose FieldType is not among the types from FieldTypeHelper. The
 * user lookup and other-table lookup types are removed from that set when the global settings
 * report a non-enterprise installation.
 */
using System;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.ListCustomField {

    public class CheckFieldTypeForListCustomFields : ValidationsBase<ZALNETIA.Common.Domain.ListCustomField> {

        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public CheckFieldTypeForListCustomFields(IGlobalSettingsProvider globalSettingsProvider) {
            _globalSettingsProvider = globalSettingsProvider;
        }

        public override void Check(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {
            if (newEntity == null) {
                return;
            }

            // An unchanged type on edit is not checked, so an existing field keeps its type even
            // if it is no longer offered.
            if (oldEntity != null && newEntity.FieldType == oldEntity.FieldType) {
                return;
            }

            var fieldTypes = FieldTypeHelper.GetFieldTypes();

            // Outside enterprise, lookupUser and lookupOtherTable are removed before the test.
            if (!_globalSettingsProvider.IsEnterprise) {
                fieldTypes.Remove(FieldTypes.lookupUser);
                fieldTypes.Remove(FieldTypes.lookupOtherTable);

            }

            // A type is valid only if it is still a key after the removals.
            if(!fieldTypes.ContainsKey(newEntity.FieldType)) {
                throw new Exception($"Invalid field type ({newEntity.FieldType}). Must be Date, Look Up, Numeric, Phone, SSN, Text, or Yes / No.");
            }

        }

    }

}
