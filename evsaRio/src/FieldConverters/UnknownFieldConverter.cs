/*
 * Fallback converter for fields with no known type. Every conversion throws NotSupportedException
 * except one Jira-to-QAC case: a mapping whose external field is "commentIds", which is read from
 * a JSON string into a string array.
 */
using ZALNETIA.Common.Domain.Connector;
using System;

namespace evsaRio.FieldConverters
{
    public class UnknownFieldConverter : FieldConverterBase, evsaRio.Contracts.FieldConverters.IUnknownFieldConverter
    {
        public UnknownFieldConverter() : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.Unknown)
        { }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            throw new NotSupportedException();
        }

        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (mappingItem.ExternalFieldName == "commentIds")
            {
                var valueAsString = source as string;
                if (valueAsString == null)
                {
                    // For this field, a non-string source, including null, yields null instead of
                    // an exception.
                    return null;
                }

                return ServiceStack.Text.JsonSerializer.DeserializeFromString<string[]>(valueAsString);
            }
            throw new NotSupportedException();
        }
    }
}
