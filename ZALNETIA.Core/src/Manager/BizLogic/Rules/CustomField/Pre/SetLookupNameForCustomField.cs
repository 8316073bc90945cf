/*
 * Before a custom field is saved, sets its lookup name from its type: Look Up and Multiselect
 * fields get <EntityCode>-Custom<Number>, and every other type gets null.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre
{
    public class SetLookupNameForCustomField : IBizPreRule<ZALNETIA.Common.Domain.CustomField>
    {
        public ZALNETIA.Common.Domain.CustomField Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            if (newEntity == null)
            {
                return newEntity;
            }

            if (newEntity.FieldType != "Look Up" && newEntity.FieldType != "Multiselect")
            {
                newEntity.LookupName = null;
            } 
            else
            {
                // For example, entity code TestCase and number 5 give TestCase-Custom5, the name
                // the delete rule later passes to lookup cleanup.
                newEntity.LookupName = $"{newEntity.EntityCode}-Custom{newEntity.Number}";
            }

            return newEntity;
        }
    }
}
