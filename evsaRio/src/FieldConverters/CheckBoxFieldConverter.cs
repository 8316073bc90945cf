using System;
using System.Linq;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using ZALNETIA.Common.Contracts;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Maps a QAComplete checkbox, stored as "Yes" or "No" text, to a Jira option key, and maps any
    /// non-empty Jira value back to "Yes". When sending to Jira, an unchecked box becomes an empty
    /// string. A checked box becomes the key of the first lookup item that the lookup info provider
    /// returns for the external field and the QAComplete text.
    /// </summary>
    public class CheckBoxFieldConverter : FieldConverterBase, ICheckBoxFieldConverter
    {
        private readonly IJiraLookupInfoProvider _jiraLookupInfoProvider;
        private IConnectLogger _connectLogger;
        private readonly ILogger _logger;

        public CheckBoxFieldConverter(IJiraLookupInfoProvider jiraLookupInfoProvider, IConnectLogger connectLogger, ILogManager logManager)
            : base(ConvertableFieldType.CheckBox)
        {
            _jiraLookupInfoProvider = jiraLookupInfoProvider;
            _connectLogger = connectLogger;
            _logger = logManager.GetLogger("AutoGrowingLookup Field Converter");
        }        

        /// <summary>
        /// A null source and an empty or "No" value both yield an empty string. A non-string source
        /// throws ArgumentException.
        /// </summary>
        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace(string.Format("Empty value for field '{0}'", mappingItem.InternalFieldName));
                return string.Empty;
            }

            var value = source as string;

            if (value is string)
            {
                if (string.IsNullOrEmpty(value) || value == "No")
                    return string.Empty;
                
                // Only the first returned lookup item is used. Any further items are ignored.
                var jiraLookupValue = _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName, null, value).JiraLookupItems.FirstOrDefault();
                if (jiraLookupValue != null)
                {
                    return jiraLookupValue.Key;
                }
                // The warning goes to both the general trace log and the connect log, and the
                // field is then sent as empty, which is the same as unchecked.
                _logger.Warn("No Jira lookup value was found for the QAComplete lookup value '{0}'.", value);
                _connectLogger.Warn("No Jira lookup value was found for the QAComplete lookup value '{0}'.", value);
                return string.Empty;
            }

            throw new ArgumentException($"Converted lookup value '{source}' should be of string type");
        }

        /// <summary>
        /// Any non-empty string, such as "10100", gives "Yes". An empty string, null, or a
        /// non-string source such as a boxed bool gives "No", because the as cast yields null for
        /// these.
        /// </summary>
        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (!string.IsNullOrEmpty(source as string))
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }
    }
}
