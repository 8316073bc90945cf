/*
 * Builds one response custom field per defined field, with id Custom{Number}, the definition's
 * name and the value at index Number minus one, so Number 1 reads customValues[0]; a null value
 * becomes an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;

namespace AlmeVia.Service.Mapping.Common
{ 
    public class CustomFieldUtilities 
    {
        public static IEnumerable<Entity.Common.CustomField> GetCustomFieldsInResponse(string[] customValues, 
                                                                            IEnumerable<CustomField> definedCustomFields)
        {
            return definedCustomFields.Select(x => new Entity.Common.CustomField()
                {
                    Id = $"Custom{x.Number}",
                    Name = x.Name,
                    Value = customValues[x.Number - 1] ?? string.Empty
                });
        }
    }
}
