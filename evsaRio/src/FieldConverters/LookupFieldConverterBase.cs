using System;
using System.Linq;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Contracts.FieldConverters;
using evsaRio.FieldConverters.Exceptions;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Base class for <see cref="Lookup"/> field value converter
    /// </summary>
    public abstract class LookupFieldConverterBase : FieldConverterBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LookupFieldConverterBase" /> class.
        /// </summary>
        /// <param name="forType">For type of field value converter.</param>
        protected LookupFieldConverterBase(ConvertableFieldType forType)
            : base(forType)
        {
        }

        /// <summary>
        /// Converts the plain string QAC lookup value to Jira value.
        /// </summary>
        /// <param name="mappingItem">The mapping item.</param>
        /// <param name="sourceString">The source string.</param>
        /// <returns></returns>
        /// <exception cref="LookupConversionArgumentException">Thrown in case of wrong converted argument</exception>
        protected static string ConvertLookupValueFromQacToJira(MappingItem mappingItem, string sourceString)
        {
            // Case-insensitive match on the QAC value; ordering by Jira value makes the choice
            // predictable when several mapping items share a QAC value.
            var lookupItem =
                mappingItem.LookupItems.OrderBy(m => m.ExternalFieldValue)
                    .FirstOrDefault(m => m.InternalFieldValue.Equals(sourceString, StringComparison.InvariantCultureIgnoreCase));
            if (lookupItem == null)
                throw new LookupConversionArgumentException(
                    string.Format("No appropriate value found to map value '{0}' of QAC lookup field '{1}' to Jira lookup field '{2}'",
                        sourceString, mappingItem.InternalFieldName, mappingItem.ExternalFieldName));
            // Returned as stored in the mapping, not as the input's casing.
            return lookupItem.ExternalFieldValue;
        }
        
        /// <summary>
        /// Converts the plain string Jira lookup value to QAC value.
        /// </summary>
        /// <param name="mappingItem">The mapping item.</param>
        /// <param name="sourceString">The source string.</param>
        /// <returns></returns>
        /// <exception cref="LookupConversionArgumentException">Thrown in case of wrong converted argument</exception>
        protected static string ConvertLookupValueFromJiraToQac(MappingItem mappingItem, string sourceString)
        {
            // Case-insensitive on the Jira value; ordering by QAC value picks the same item each
            // time when several map from one Jira value.
            var lookupItem =
                mappingItem.LookupItems.OrderBy(m => m.InternalFieldValue)
                    .FirstOrDefault(m => m.ExternalFieldValue.Equals(sourceString, StringComparison.InvariantCultureIgnoreCase));
            if (lookupItem != null)
                return lookupItem.InternalFieldValue;

            // No match throws LookupConversionArgumentException; the array converters catch it and
            // skip the item.
            throw new LookupConversionArgumentException(
                string.Format("No appropriate value found to map value '{0}' in Jira lookup field '{1}' to QAC lookup field '{2}'",
                    sourceString, mappingItem.ExternalFieldName, mappingItem.InternalFieldName));
        }
    }
}
