using System;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Manager.Validation.Rules.ListCustomField;

namespace ZALNETIA.Core.Manager.Validation.Rules.CustomField
{
    /// <summary>
    /// Field checks of a custom field definition. Custom fields and list custom fields share the
    /// same name, type, size and number rules, so the definition is checked by
    /// CheckFieldsForListCustomFields.
    /// </summary>
    public class CheckFieldsForCustomFields : ValidationsBase<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly CheckFieldsForListCustomFields _listCustomFieldsCheck = new CheckFieldsForListCustomFields();

        public override void Check(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            _listCustomFieldsCheck.Check(ToListCustomField(newEntity), oldEntity == null ? null : ToListCustomField(oldEntity));
        }

        internal static ZALNETIA.Common.Domain.ListCustomField ToListCustomField(ZALNETIA.Common.Domain.CustomField customField)
        {
            FieldTypes fieldType;
            // An item's custom field keeps its type under the stored name of CustomFieldTypes ("Text", "Look Up" ...),
            // which is read before the enum names, some of which ("Text", "Date") are spelt the same.
            if (customField.FieldType == null || !CustomFieldTypes.GetFieldTypes().ContainsKey(customField.FieldType))
            {
                if (!Enum.TryParse(customField.FieldType, true, out fieldType))
                {
                    throw new Exception($"Invalid field type ({customField.FieldType}). Must be Date, Look Up, Numeric, Phone, SSN, Text, or Yes / No.");
                }
            }
            else
            {
                fieldType = FieldTypeHelper.GetFieldTypes().Keys
                    .FirstOrDefault(x => x.ToString().GetCustomFieldType() == customField.FieldType);
            }

            return new ZALNETIA.Common.Domain.ListCustomField
            {
                Id = customField.Id,
                EntityCode = customField.EntityCode,
                FieldNumber = customField.Number,
                FieldName = customField.Name,
                FieldType = fieldType,
                FieldSize = customField.FieldSize,
                IsRequired = customField.IsRequired,
                LookupName = customField.LookupName,
                Values = customField.Values,
                CustomSql = customField.CustomSql
            };
        }
    }
}
