/*
 * Pre-save rule that normalises a custom field's FieldSize from its FieldType string and returns
 * the same entity, changed in place. Types with fixed storage get a constant size, while Text and
 * the two lookup-list types keep the caller's size within the limits set here.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre
{
    /// <summary>
    /// Fixes or bounds the column size by field type; unknown types keep whatever size was sent.
    /// </summary>
    public class SetFieldSizeForCustomField : IBizPreRule<ZALNETIA.Common.Domain.CustomField>
    {
        public ZALNETIA.Common.Domain.CustomField Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // On delete there is no new entity to size, so null passes straight through.
            if (newEntity == null)
            {
                return newEntity;
            }

            // Matching is exact and case-sensitive on the type string, so "date" hits no case and
            // keeps whatever size was sent.
            switch (newEntity.FieldType)
            {
                case "Date":
                    newEntity.FieldSize = 10;
                    break;
                case "Multiselect":
                case "Look Up":
                    // Lookup sizes are capped at 100, and 0 (unset) also becomes 100. Example: 150
                    // becomes 100, 40 stays 40.
                    if (newEntity.FieldSize > 100 || newEntity.FieldSize == 0)
                    {
                        newEntity.FieldSize = 100;
                    }
                    break;
                case "Numeric":
                    newEntity.FieldSize = 12;
                    break;
                case "Phone":
                    newEntity.FieldSize = 25;
                    break;
                case "SSN":
                    newEntity.FieldSize = 11;
                    break;
                case "Text":
                    // Text keeps any caller size except 0, which defaults to 50.
                    if (newEntity.FieldSize == 0)
                    {
                        newEntity.FieldSize = 50;
                    }
                    break;
                case "Yes / No":
                    newEntity.FieldSize = 3;
                    break;
                // Both user-list types get the same size.
                case "Users-All Users":
                    newEntity.FieldSize = 50;
                    break;
                case "Users-Project Members":
                    newEntity.FieldSize = 50;
                    break;
                // The field-based and SQL lookup types are always forced to 100. Look Up and
                // Multiselect, by contrast, are only capped at 100.
                case "Field Look Up":
                    newEntity.FieldSize = 100;
                    break;
                case "SQL Look Up":
                    newEntity.FieldSize = 100;
                    break;
                case "SQL Look Up Sub":
                    newEntity.FieldSize = 100;
                    break;
            }

            // The incoming entity is edited in place and also returned, so the caller receives the
            // sized field.
            return newEntity;
        }
    }
}
