/*
 * Passes epic key values through as strings in both directions, with one addition for values
 * coming from Jira. When such a value is a string that parses as an EpicInfo in JSV form, the
 * epic's Key is returned. Otherwise the plain conversion applies. This replaces the base
 * behaviour, which substitutes the epic Id and does so only for custom fields.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Common.DataFields;
using evsaRio.Contracts.FieldConverters;
using ServiceStack.Text;

namespace evsaRio.FieldConverters
{
    public class EpicKeyFieldConverter : FieldConverterBase, IEpicKeyFieldConverter
    {
        public EpicKeyFieldConverter() : base(ConvertableFieldType.EpicKey)
        {
        }

        public override object ConvertJiraToQac(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            // Parsing is tried on every string regardless of the custom-field flag. A
            // SerializationException or a null result falls through to the plain conversion.
            if (source is string sourceValue)
            {
                EpicInfo epicInfo = null;
                try
                {
                    epicInfo = sourceValue.FromJsv<EpicInfo>();
                    if (epicInfo != null)
                        return epicInfo.Key;
                }
                catch (SerializationException)
                {
                }
            }
            return ConvertPlainJiraValueToQac(source, connect, mappingItem, isSourceCustomField, isDestinationCustomField);
        }

        /// <summary>
        /// Same as the base behaviour, delegating straight to the plain conversion.
        /// </summary>
        public override object ConvertQacToJira(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            return ConvertPlainQacValueToJira(source, connect, mappingItem, isSourceCustomField, isDestinationCustomField);
        }

        /// <summary>
        /// Non-string sources become null through the as cast, and strings pass unchanged.
        /// </summary>
        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            return source as string;
        }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            return source as string;
        }
    }
}
