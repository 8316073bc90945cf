using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre
{
    /// <summary>
    /// Pre-save business rule for <see cref="ListCustomField"/> that sets the field size based on field type.
    /// </summary>
    public class SetFieldSizeForListCustomField : IBizPreRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        /// <summary>
        /// Processes the field type and sets the corresponding size based on business rules.
        /// DECIMAL, INTEGER → 10 characters, EMAIL, URL → 50 characters, INTEGER_AND_OPERATOR → 3 characters,
        /// SINGLE_SELECT, USER_GRID_DROPDOWN → default to max of 100 characters, PROJECT_GRID_DROPDOWN → 100 characters.
        /// </summary>
        public ZALNETIA.Common.Domain.ListCustomField Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            if (newEntity == null) return null;

            // Fixed types always get their size overwritten, whatever the client sent.
            switch (newEntity.FieldType)
            {
                case FieldTypes.DECIMAL:
                case FieldTypes.INTEGER:
                    newEntity.FieldSize = 10;
                    break;
                case FieldTypes.EMAIL:
                case FieldTypes.URL:
                    newEntity.FieldSize = 50;
                    break;
                case FieldTypes.INTEGER_AND_OPERATOR:
                    newEntity.FieldSize = 3;
                    break;
                case FieldTypes.SINGLE_SELECT:
                case FieldTypes.USER_GRID_DROPDOWN:
                    // Dropdown sizes are capped at 100, and 0 is treated as unset and defaults to
                    // 100; values from 1 to 100 are kept.
                    if (newEntity.FieldSize > 100 || newEntity.FieldSize == 0)
                    {
                        newEntity.FieldSize = 100;
                    }

                    break;
                case FieldTypes.PROJECT_GRID_DROPDOWN:
                    newEntity.FieldSize = 100;
                    break;
                // These types keep the size the client sent; the default branch does the same for
                // any other type.
                case FieldTypes.MULTI_SELECT:
                case FieldTypes.TEXT:
                case FieldTypes.DATE:
                case FieldTypes.DATETIME:
                case FieldTypes.TEXT_MULTILINE:
                case FieldTypes.TEXT_RICH:
                case FieldTypes.PHONE:
                case FieldTypes.BOOLEAN:
                case FieldTypes.INTEGER_AUTONUMBER:
                default:
                    break;
            }

            return newEntity;
        }
    }
}
