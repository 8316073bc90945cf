/*
 * Translates changed field values between the QAC and Jira sides of a connect, using that
 * connect's field mappings and a converter chosen by each mapping's field type.
 * GetConvertedProcessingInfo first picks the mapping set from the entity code. For each changed
 * key it then finds a mapping by internal or external name, depending on direction, converts the
 * value and stores it under the target field name. The converted values go into a new dictionary
 * on a copy of the input. Every field outcome (converted, skipped, unmapped or failed) is appended
 * to the out protocol list, and a failure on one field is caught so the remaining fields are still
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.FieldConverters.Exceptions;
using evsaRio.Models;
using evsaRio.Models.Constants;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace evsaRio
{
    public class ChangedFieldsProcessor : IChangedFieldsProcessor
    {
        private readonly IFieldConverterFactory _converterFactory;
        private readonly IConnectLogManager _logManager;
        private readonly IPropertyNameHelper _propertyNameHelper;
        private readonly IPropertyUiNameHelper _propertyUiNameHelper;
        /// <summary>
        /// Connect-independent logger created once in the constructor; per-connect messages go to a
        /// logger fetched on each call instead.
        /// </summary>
        private readonly ILogger _logger;

        public ChangedFieldsProcessor(IFieldConverterFactory converterFactory, IPropertyNameHelper propertyNameHelper, IPropertyUiNameHelper propertyUiNameHelper, IConnectLogManager logManager)
        {
            _converterFactory = converterFactory;
            _propertyNameHelper = propertyNameHelper;
            _propertyUiNameHelper = propertyUiNameHelper;
            _logManager = logManager;
            _logger = _logManager.GetLogger("Changed fields processor");
        }

        public ProcessingInfo GetConvertedProcessingInfo(Connect connect, ProcessingInfo processingInfo, out List<FieldConvertionProtocolItem> convertionProtocol)
        {
            // Assigned before the early return so callers always receive a list, empty when
            // nothing changed.
            convertionProtocol = new List<FieldConvertionProtocolItem>();
            var logger = _logManager.GetConnectLogger("Changed fields processor", connect.Id);

            // The copy's ChangedFields is replaced with an empty dictionary that the loop fills
            // with target-side names, while the loop itself iterates the input's ChangedFields.
            var retProcessingInfo = processingInfo.ShallowCopy();
            var changedFields = new Dictionary<string, object>();
            retProcessingInfo.ChangedFields = changedFields;

            // With no changes the caller gets the copy with an empty ChangedFields and an empty
            // protocol; only a warning is logged.
            if (!processingInfo.ChangedFields.Any())
            {
                logger.Warn("The GetConvertedProcessingInfo function was called although no fields were changed.");
                return retProcessingInfo;
            }

            // Set on the factory before any GetConverter call so converters match the integration
            // type; a missing Integration or type falls back to "JiraServer".
            _converterFactory.JiraType = connect.Integration?.IntegrationType ?? "JiraServer";
            _logger.Trace("The type of the JIRA converter factory was set to " + _converterFactory.JiraType);

            IEnumerable<MappingItem> mappingItems;
            // Attachments and notes have their own mapping sets; every other entity code uses the
            // connect's general FieldMappings. ToArray materializes the set once so the per-field
            // FirstOrDefault lookups do not re-enumerate it.
            switch (processingInfo.EntityCode)
            {
                case EntityCode.Attachments:
                    {
                        mappingItems = connect.AttachmentsFieldMappings().ToArray();
                    }
                    break;
                case EntityCode.Note:
                    mappingItems = connect.NotesFieldMappings().ToArray();
                    break;
                default:
                    mappingItems = connect.FieldMappings.ToArray();
                    break;
            }
            foreach (var changedField in processingInfo.ChangedFields)
            {
                try
                {
                    // Going QAC to Jira the key is matched against the internal name, any other
                    // direction against the external name; the comparison ignores case and the
                    // first matching mapping wins.
                    var fieldMapping =
                        processingInfo.Direction == DirectionEnum.QACToJira
                            ? mappingItems.FirstOrDefault(fm => String.Equals(changedField.Key, fm.InternalFieldName, StringComparison.InvariantCultureIgnoreCase))
                            : mappingItems.FirstOrDefault(fm => String.Equals(changedField.Key, fm.ExternalFieldName, StringComparison.InvariantCultureIgnoreCase));

                    if (fieldMapping != null)
                    {
                        var internalFieldName = fieldMapping.InternalFieldName;
                        var externalFieldName = fieldMapping.ExternalFieldName;
                        // Custom status is decided purely by name prefix and is passed to the
                        // converter in the order each direction expects.
                        var isInternalFieldIsCustom = internalFieldName.StartsWith("Custom");
                        var isExternalFieldCustom = externalFieldName.StartsWith("customfield_");

                        var converter = _converterFactory.GetConverter(fieldMapping.FieldType);
                        string oldField, newField;
                        object newValue;
                        if (processingInfo.Direction == DirectionEnum.QACToJira)
                        {
                            oldField = internalFieldName;
                            newField = externalFieldName;

                            // Any casing of "issuetype" is skipped toward Jira: nothing is stored,
                            // only a trace entry is added to the protocol.
                            if (newField.ToLower() == "issuetype")
                            {
                                var protocolMessage = "Changes for 'issuetype' field were ignored.";
                                convertionProtocol.Add(new FieldConvertionProtocolItem
                                {
                                    LogLevel = LogLevel.Trace,
                                    Message = protocolMessage
                                });
                                logger.Trace(protocolMessage);
                                continue;
                            }

                            newValue = converter.ConvertQacToJira(changedField.Value, connect, fieldMapping, isInternalFieldIsCustom, isExternalFieldCustom);
                            // Jira custom fields are nested under "customFieldValues" with the
                            // prefix stripped, e.g. "customfield_10010" ends up as
                            // customFieldValues["10010"].
                            if (isExternalFieldCustom)
                            {
                                if (!changedFields.ContainsKey("customFieldValues"))
                                {
                                    changedFields.Add("customFieldValues", new Dictionary<string, object>());
                                }

                                var customFieldValues = changedFields["customFieldValues"] as Dictionary<string, object>;
                                // Guards against the "customFieldValues" key already holding
                                // something other than a dictionary; that field is then skipped
                                // with an error log.
                                if (customFieldValues == null)
                                {
                                    logger.Error("The value of the CustomFieldValues variable is not a dictionary.");
                                    continue;
                                }
                                // Add throws if two changed keys map to the same custom field; the
                                // generic catch below records that as an error and the first value
                                // stays.
                                customFieldValues.Add(newField.Replace("customfield_", ""), newValue);
                            }
                            else
                            {
                                changedFields.Add(newField, newValue);
                            }
                        }
                        else
                        {
                            oldField = externalFieldName;
                            newField = internalFieldName;
                            newValue = converter.ConvertJiraToQac(changedField.Value, connect, fieldMapping, isExternalFieldCustom, isInternalFieldIsCustom);
                            // Toward QAC custom fields are not nested; the value is stored
                            // directly under the internal field name, and a duplicate target name
                            // throws as above.
                            changedFields.Add(newField, newValue);
                        }
                        var message = $"The '{ToReadableString(changedField.Value)}' value of the '{changedField.Key}' field with the entity code '{processingInfo.EntityCode}' was converted to the '{ToReadableString(newValue)}' value of the '{newField}' field. The current value of the ConnectId field is '{connect.Id}'.";
                        logger.Trace(message);

                        string fromApp;
                        string toApp;
                        // Runs after the value is already stored, so a direction other than the
                        // two listed throws into the generic catch with the field left in
                        // changedFields.
                        switch (processingInfo.Direction)
                        {
                            case DirectionEnum.QACToJira:
                                fromApp = "QAC";
                                toApp = "Jira";
                                break;
                            case DirectionEnum.JiraToQAC:
                                fromApp = "Jira";
                                toApp = "QAC";
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        var protocolMessage2 = $"The '{newField}' field of the {toApp} application has now the value of the '{oldField}' field of the {fromApp} application.";
                        convertionProtocol.Add(new FieldConvertionProtocolItem
                        {
                            LogLevel = LogLevel.Trace,
                            Message = protocolMessage2
                        });
                    }
                    else
                    { // a change has been sent with a field wasn't mapped, so we don't know how to convert this field. Should be logged.
                        // Unmapped fields only produce a Warn protocol entry; they are not written
                        // to the logger or to the result.
                        var message = $"No mapping settings for the {changedField.Key} field of {processingInfo.EntityCode} were found.";
                        convertionProtocol.Add(new FieldConvertionProtocolItem
                        {
                            LogLevel = LogLevel.Warn,
                            Message = message
                        });
                    }
                }
                catch (LookupConversionArgumentException qce)
                {
                    // Lookup conversion failures are downgraded to warnings in both the log and
                    // the protocol, and the loop moves on to the next field.
                    var message = $"The QAComplete object {processingInfo.EntityCode} with the ID {processingInfo.EntityId} was not successfully converted to a Jira item (Jira key = {processingInfo.JiraKey}). Warning text: '{qce.Message}'";
                    logger.Warn("{0}", message);
                    convertionProtocol.Add(new FieldConvertionProtocolItem
                    {
                        LogLevel = LogLevel.Warn,
                        Message = message
                    });
                }
                catch (Exception e)
                {
                    // Resolves a readable field name for the error text: the UI caption first,
                    // then the domain property name, then the raw changed key.
                    var entityType = processingInfo.EntityCode.GetEntityType();
                    var internalFieldName = _propertyNameHelper.GetDomainPropertyName(entityType, changedField.Key);
                    var fieldName = _propertyUiNameHelper.GetPropertyUICaption(processingInfo.EntityCode, processingInfo.ProjectId, changedField.Key)
                                    ?? internalFieldName // usually it is a custom field if the ui caption is not found
                                    ?? changedField.Key;
                    var message = $"An exception occurred while converting the '{changedField.Value}' value of the '{fieldName}' field of the '{processingInfo.EntityCode}' entity. Exception text: '{e.Message}'. Entity ID = '{processingInfo.EntityId}'. Jira key = '{processingInfo.JiraKey}'.";
                    logger.Error(e, "{0}", message);
                    convertionProtocol.Add(new FieldConvertionProtocolItem
                    {
                        LogLevel = LogLevel.Error,
                        Message = message
                    });
                }
            }
            return retProcessingInfo;
        }

        /// <summary>
        /// Formats values for log text: null becomes "Null", and reference-type sequences such as a
        /// List&lt;string&gt; of "a","b" become "[a, b]". Strings and lists of value types are not
        /// IEnumerable&lt;object&gt;, so they fall through to ToString.
        /// </summary>
        private static string ToReadableString(object value)
        {
            if (value == null)
            {
                return "Null";
            }
            if (value is IEnumerable<object>)
            {
                var enumerable = value as IEnumerable<object>;
                return "[" + string.Join(", ", enumerable.Select(v => v.ToString())) + "]";
            }
            return value.ToString();
        }
    }
}
