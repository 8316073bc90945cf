/*
 * Base for field converters. ForType records which field type a converter handles. The public
 * Convert methods are entry points that delegate to abstract plain conversions implemented by
 * subclasses. The Jira-to-QAComplete path first unwraps custom-field values that hold a single
 * JSON object, read as EpicInfo, and replaces the source with the epic's Id.
 */
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Common.DataFields;
using evsaRio.Common.Extensions;
using evsaRio.Contracts.FieldConverters;
using ServiceStack.Text;

namespace evsaRio.FieldConverters
{
    public abstract class FieldConverterBase: IFieldConverter
    {
        /// <summary>
        /// Set once by the subclass constructor and read-only afterwards.
        /// </summary>
        public ConvertableFieldType ForType { get; }

        protected FieldConverterBase(ConvertableFieldType forType)
        {
            ForType = forType;
        }

        /// <summary>
        /// No pre-processing happens toward Jira. Subclasses override this only when they need
        /// extra handling.
        /// </summary>
        public virtual object ConvertQacToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            return ConvertPlainQacValueToJira(source, connect, mappingItem, isSourceCustomField, isDestinationCustomField);
        }

        public virtual object ConvertJiraToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            // Values from non-custom fields skip the unwrapping step and reach the plain
            // conversion unchanged.
            if (isSourceCustomField)
            {
                var sourceValue = source as string;
                // The single-object check guards the JSV parse, so plain strings such as "ABC-12"
                // pass through untouched. Non-string sources also skip this step.
                if (sourceValue != null && sourceValue.IsSingleJsonObject())
                {
                    var epicInfo = sourceValue.FromJsv<EpicInfo>();
                    if (epicInfo != null)
                        source = epicInfo.Id; //Important here to set "Id" for further conversion to  Epic issue link (by default it does "Key" instead).
                }
            }
            // When parsing returns null, the original string is passed on.
            return ConvertPlainJiraValueToQac(source, connect, mappingItem, isSourceCustomField, isDestinationCustomField);
        }

        /// <summary>
        /// Implemented by each converter to turn an already unwrapped QAComplete value into the
        /// Jira representation.
        /// </summary>
        public abstract object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField,
                                                          bool isDestinationCustomField);

        public abstract object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField,
                                                          bool isDestinationCustomField);
    }
}
