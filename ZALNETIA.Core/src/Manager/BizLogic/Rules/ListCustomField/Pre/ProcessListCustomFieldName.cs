using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using System;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre
{
    /// <summary>
    /// Pre-save business rule for <see cref="ListCustomField"/> that processes and normalizes custom field names.
    /// Sets custom field names in Custom# format for fields that are over 35.
    /// Otherwise removes apostrophes and whitespace from the custom field name.
    /// </summary>
    public class ProcessListCustomFieldName : IBizPreRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        /// <summary>
        /// Processes the custom field name before saving, applying normalization and standardization rules.
        /// </summary>
        public ZALNETIA.Common.Domain.ListCustomField Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            // A null entity passes straight through as null, so the rest of the rule may assume an
            // entity.
            if (newEntity == null) return null;

            // Numbers 1 to 35 keep a user-typed name; numbers above 35 get a generated name that
            // matches the CustomField row for the same slot.
            if (newEntity.FieldNumber > 35)
            {
                // The offset maps list field numbers onto custom field numbers, e.g. field 37
                // becomes "Custom2".
                var fieldNumber = newEntity.FieldNumber - 35;
                newEntity.FieldName = $"Custom{fieldNumber}";
            }
            else
            {
                // Remove ' and remove spaces.
                newEntity.FieldName = newEntity.FieldName.Replace("'", string.Empty).Trim();
                // Trim only handles the ends, so this pass also strips inner whitespace, e.g. "Due
                // Date" becomes "DueDate".
                newEntity.FieldName = System.Text.RegularExpressions.Regex.Replace(newEntity.FieldName, @"\s+", string.Empty);
            }

            return newEntity;
        }
    }
}
