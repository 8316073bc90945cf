using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager.Validation.Rules.ListCustomField;

namespace ZALNETIA.Core.Manager.Validation.Rules.CustomField
{
    /// <summary>
    /// Field type check of a custom field definition, done by CheckFieldTypeForListCustomFields
    /// (the same types are offered, with the same enterprise-only ones).
    /// </summary>
    public class CheckFieldTypeForCustomFields : ValidationsBase<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly CheckFieldTypeForListCustomFields _listCustomFieldsCheck;

        public CheckFieldTypeForCustomFields(IGlobalSettingsProvider globalSettingsProvider)
        {
            _listCustomFieldsCheck = new CheckFieldTypeForListCustomFields(globalSettingsProvider);
        }

        public override void Check(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // The old type is compared as text, so an unchanged type that no longer parses is
            // still left alone, as for list custom fields.
            if (oldEntity != null && newEntity.FieldType == oldEntity.FieldType)
            {
                return;
            }

            _listCustomFieldsCheck.Check(CheckFieldsForCustomFields.ToListCustomField(newEntity), null);
        }
    }
}
