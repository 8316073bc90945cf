/*
 * Converts multi-value fields between the comma-space joined text that QAC stores and a string
 * list sent to Jira. Toward Jira, only strings are split, and anything else becomes an empty list.
 * Toward QAC, an enumerable, a JSON array string or a space-separated string is joined back with
 * ", ".
 */
using ZALNETIA.Common.Domain.Connector;
using ServiceStack.Text;
using System.Collections.Generic;
using System.Linq;

namespace evsaRio.FieldConverters
{
    public class StringArrayFieldConverter : FieldConverterBase, evsaRio.Contracts.FieldConverters.IStringArrayFieldConverter
    {
        public StringArrayFieldConverter() : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.StringArray)
        { }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            var valueAsString = source as string;
            if (valueAsString != null)
            {
                if (string.IsNullOrWhiteSpace(valueAsString))
                {
                    return new List<string>();
                }
                
                // The split is only on a comma followed by a space, so "a, b,c" gives ["a",
                // "b,c"]. Empty pieces, as in "a, , b", are dropped before trimming.
                var valueAsArray = valueAsString.Split(new [] { ", " }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                return valueAsArray;
            }

            return new List<string>();
        }

        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            // This is checked before the string case. A string is not an IEnumerable<object>, so
            // the two casts can't both succeed.
            var sourceEnumerable = source as System.Collections.Generic.IEnumerable<object>; // if it is an Array
            var valueAsString = source as string; // if it is a String (JSON)

            if (sourceEnumerable != null)
            {
                return string.Join(", ", sourceEnumerable);
            }

            if (valueAsString != null)
            {
                // May be source is a simple string
                var trimmedValue = valueAsString.Trim();

                // or serialized JSON string
                string[] valueAsArray;
                if (trimmedValue.StartsWith("[") && trimmedValue.EndsWith("]"))
                {
                    // The untrimmed original string is deserialised, so ["x","y"] becomes "x, y".
                    valueAsArray = JsonSerializer.DeserializeFromString<string[]>(valueAsString);
                }
                else
                {
                    // or terms divided by space
                    valueAsArray = trimmedValue.Split(' ');
                }
               
                return string.Join(", ", valueAsArray);
            }

            return source;
        }
    }
}
