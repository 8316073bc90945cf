/*
 * Builds response custom fields from the defined field definitions, taking each value from a
 * positional string array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.Mapping.Common
{
    public class CustomFieldUtilities
    {
        public static IEnumerable<CustomField> GetCustomFieldsInResponse(string[] customValues, IEnumerable<ZALNETIA.Common.Domain.CustomField> definedCustomFields)
        {
            // Number is 1-based, so field 3 reads customValues[2] and gets Id "Custom3"; a null
            // value becomes an empty string.
            return definedCustomFields.Select(x => new CustomField { Id = string.Format("Custom{0}", x.Number), Name = x.Name, Value = (customValues[x.Number - 1] ?? String.Empty) });
        }
    }
}
