/*
 * Copies values between domain entities, Jira objects and a ProcessingInfo container whose
 * ChangedFields dictionary maps field names to values, and decides whether an entity passes a
 * connect's filter. PackEntityForSync and PackJiraObjectForSync read the fields named by mapping
 * items into ChangedFields. The first keys them by internal field name and the second by external
 * field name. UnpackProcessingInfoToEntity writes those entries back onto an entity and reports
 * whether anything changed. Ordinary fields are reached by reflection after a name lookup. Custom
 * fields live in a numbered string array on the entity or in a number-keyed dictionary on an
 * Issue, so they skip reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using evsaRio.Contracts;
using evsaRio.Models;
using evsaRio.Models.Jira;

namespace evsaRio
{
    /// <summary>
    /// Auxiliary class. Data manipulation.
    /// </summary>
    public class EntityProcessingInfoHelper : IEntityProcessingInfoHelper
    {
        /// <summary>
        /// Turns a connect's filter text into an expression over the entity type; within this class
        /// only CheckEntitySuitsConnect uses it.
        /// </summary>
        private readonly IExpressionParser _expressionParser;
        /// <summary>
        /// Maps an entity type and a mapped field name to a domain property name, or to null when
        /// there is none. Packing and unpacking share it, so both resolve a key the same way.
        /// </summary>
        private readonly IPropertyNameHelper _propertyNameHelper;
        /// <summary>
        /// Supplies the user-facing caption of a field, used only to make the unpack error message
        /// readable.
        /// </summary>
        private readonly IPropertyUiNameHelper _propertyUiNameHelper;
        /// <summary>
        /// Connect loggers are fetched from it on every call rather than stored, while _logger is
        /// created once below.
        /// </summary>
        private readonly IConnectLogManager _logManager;
        private readonly ILogger _logger;

        public EntityProcessingInfoHelper(IExpressionParser expressionParser, IPropertyNameHelper propertyNameHelper,
            IPropertyUiNameHelper propertyUiNameHelper, IConnectLogManager logManager)
        {
            _expressionParser = expressionParser;
            _propertyNameHelper = propertyNameHelper;
            _propertyUiNameHelper = propertyUiNameHelper;
            _logManager = logManager;
            _logger = logManager.GetLogger("Entity to ProcessingInfo helper");
        }

        /// <summary>
        /// Packs fields of domain entities to a container for synchronization.
        /// </summary>
        /// <param name="processingInfo">A container for synchronization.</param>
        /// <param name="entity">Domain entity. The source of data.</param>
        /// <param name="fieldMappings">Field mappings.</param>
        /// <returns>A container with packed properties of domain entity.</returns>
        public ProcessingInfo PackEntityForSync(ProcessingInfo processingInfo, IEntity entity, IEnumerable<MappingItem> fieldMappings)
        {
            // Fields that cannot be resolved are reported here and skipped, so the result holds
            // only the fields that could be read.
            var connectLogger = _logManager.GetConnectLogger();
            var dtype = entity.GetType();
            // Creating the dictionary only when it is missing lets a caller pass a container that
            // already holds values; those entries are kept, and mapped fields overwrite them by
            // name.
            if (processingInfo.ChangedFields == null)
            {
                processingInfo.ChangedFields = new Dictionary<string, object>();
            }
            // An EntityCode the caller already set wins over the entity's own code.
            if (processingInfo.EntityCode == EntityCode.Unknown)
            {
                processingInfo.EntityCode = entity.GetEntityCode();
            }
            if (entity is IProjectSpecificDomainEntity projectSpecificDomainEntity)
            {
                processingInfo.ProjectId = projectSpecificDomainEntity.ProjectId;
            }
            foreach (var mappingItem in fieldMappings)
            {
                // A name such as Custom2 is read from the entity's CustomValues array instead of
                // through reflection. A name starting with Custom on an entity without custom
                // fields falls through to the normal property lookup.
                if (mappingItem.InternalFieldName.StartsWith("Custom") && entity is ICustomSpecificDomainEntity customEntity)
                {
                    // Extracting the values of the QAC custom fields
                    var customValue = GetQACCustomFieldValue(customEntity, mappingItem.InternalFieldName);
                    AddChangedFieldValue(processingInfo, mappingItem, mappingItem.InternalFieldName, customValue);
                    continue;
                }
                // The internal field name may differ from the property name, so the helper
                // translates it for this concrete type.
                var propertyName = _propertyNameHelper.GetDomainPropertyName(dtype, mappingItem.InternalFieldName);
                if (propertyName == null)
                {
                    connectLogger.Warn("No analogue of the {0} field was found. QAComplete type: {1}.", mappingItem.InternalFieldName, entity.GetType().Name);
                    continue;
                }
                // The lookup ignores case and accepts only public instance properties.
                var foundProperty = dtype.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (foundProperty == null)
                {
                    connectLogger.Warn("The {0} field was not found. QAComplete type: {1}.", propertyName, entity.GetType().Name);
                    continue;
                }
                var value = foundProperty.GetValue(entity);
                // The value is stored under the internal field name, not the resolved property
                // name, so unpacking can send the same key back through the helper.
                AddChangedFieldValue(processingInfo, mappingItem, mappingItem.InternalFieldName, value);
            }

            return processingInfo;
        }

        /// <summary>
        /// Adds the entry or replaces an existing one, so when two mappings name the same field the
        /// value read last is kept.
        /// </summary>
        private void AddChangedFieldValue(ProcessingInfo processingInfo, MappingItem fieldMapping,  string fieldName, object propertyValue)
        {
            if (processingInfo.ChangedFields.ContainsKey(fieldName))
            {
                processingInfo.ChangedFields[fieldName] = propertyValue;
                return;
            }
            processingInfo.ChangedFields.Add(fieldName, propertyValue);
        }

        /// <summary>
        /// Unpack the data from the container to the domain model entity.
        /// </summary>
        /// <param name="processingInfo">A container with prepared data.</param>
        /// <param name="entity">The entity can be modified.</param>
        /// <returns>True if any changes have been made.</returns>
        public bool UnpackProcessingInfoToEntity(ProcessingInfo processingInfo, IEntity entity)
        {
            // Set to true as soon as one field, custom or ordinary, actually changes; values equal
            // to the current ones are skipped without a write.
            var modified = false;
            var connectLogger = _logManager.GetConnectLogger();
            var dtype = entity.GetType();
            // ChangedFields must not be null here, because foreach on a null dictionary throws;
            // only the pack methods create it when missing.
            foreach (var changedField in processingInfo.ChangedFields)
            {
                // Packing tests StartsWith, but here any key containing Custom is sent to the
                // custom field array when the entity supports it.
                if (changedField.Key.Contains("Custom") && entity is ICustomSpecificDomainEntity customEntity)
                {
                    // Set values in the QAC custom fields
                    if (FillCustomField(customEntity, changedField.Key, changedField.Value))
                    {
                        modified = true;
                    }
                    continue;
                }
                var propertyName = _propertyNameHelper.GetDomainPropertyName(dtype, changedField.Key);
                // As in PackEntityForSync, a field with no domain property name is logged and
                // skipped.
                if (propertyName == null)
                {
                    connectLogger.Warn("No analogue of the {0} field was found. Entity type: {1}.", changedField.Key, entity.GetType().Name);
                    continue;
                }
                var foundProperty = dtype.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (foundProperty == null)
                {
                    connectLogger.Warn("The {0} field was not found. QAComplete type: {1}.", propertyName, entity.GetType().Name);
                    continue;
                }
                try
                {
                    // The static object.Equals treats two nulls as equal and compares boxed values
                    // by value, so an unchanged field causes neither a write nor a true result.
                    if (Equals(foundProperty.GetValue(entity), changedField.Value))
                    {
                        continue;
                    }
                    // SetValue throws when the value cannot be assigned to the property's type or
                    // the property has no setter; the catch logs this and the loop goes on with
                    // the next field.
                    foundProperty.SetValue(entity, changedField.Value);
                    modified = true;
                }
                catch (Exception ex)
                {
                    // The error names the field by its UI caption for this entity code and project
                    // when one exists, and otherwise by the property name.
                    var caption = _propertyUiNameHelper.GetPropertyUICaption(processingInfo.EntityCode, processingInfo.ProjectId, changedField.Key) ?? propertyName;
                    connectLogger.Error(ex, "Unable to enter the value '{0}' in the field '{1}'. Value type: '{2}'. JiraKey: '{3}', EntityCode: '{4}'.",
                        changedField.Value, caption, foundProperty.PropertyType.Name, processingInfo.JiraKey, processingInfo.EntityCode);
                }
            }

            return modified;
        }

        /// <summary>
        /// Filling custom fields
        /// </summary>
        /// <param name="entity">Entity with custom fields</param>
        /// <param name="key">Field name</param>
        /// <param name="value">New value</param>
        /// <returns>True if the field was changed (False if the field was not found or its value did not change)</returns>
        private bool FillCustomField(ICustomSpecificDomainEntity entity, string key, object value)
        {
            // Returns false when the key has no number, the number lies past the array, or the
            // stored text already matches.
            var modified = false;
            var fieldNumber = -1;
            // Every occurrence of Custom is removed before parsing, so Custom3 gives 3. The number
            // is 1-based, so 3 addresses CustomValues[2].
            if(int.TryParse(key.Replace("Custom", ""), out fieldNumber))
            {
                if (fieldNumber - 1 < entity.CustomValues.Length)
                {
                    // Values are stored as text, so the comparison below is by string: the integer
                    // 5 and the string "5" count as the same value.
                    var strValue = Convert.ToString(value);
                    if (entity.CustomValues[fieldNumber - 1] != strValue)
                    {
                        entity.CustomValues[fieldNumber - 1] = strValue;
                        modified = true;
                    }
                }
            }
            return modified;
        }

        /// <summary>
        /// Getting the value of the QAC custom field
        /// </summary>
        /// <param name="entity">An entity that contains the original values of the custom fields</param>
        /// <param name="key">Key (field name)</param>
        private string GetQACCustomFieldValue(ICustomSpecificDomainEntity entity, string key)
        {
            var connectLogger = _logManager.GetConnectLogger();
            var fieldNumber = -1;
            // Uses the same 1-based numbering as FillCustomField, so Custom1 reads
            // CustomValues[0].
            if (int.TryParse(key.Replace("Custom", ""), out fieldNumber))
            {
                if (fieldNumber - 1 < entity.CustomValues.Length)
                {
                    return entity.CustomValues[fieldNumber - 1];
                }
            }
            // Keys without a number, or with a number past the array, end here; a warning is
            // logged and an empty string is returned in place of a value.
            connectLogger.Warn("The '{0}' field is not a custom field.", key);
            return "";
        }

        /// <summary>
        /// Counterpart of PackEntityForSync for the Jira side. Entries are keyed by
        /// ExternalFieldName and read straight from the object's properties, with no name
        /// translation and without setting EntityCode or ProjectId.
        /// </summary>
        public ProcessingInfo PackJiraObjectForSync(ProcessingInfo processingInfo, object jiraObject,
            IEnumerable<MappingItem> fieldMappings)
        {
            var connectLogger = _logManager.GetConnectLogger();
            var dtype = jiraObject.GetType();
            if (processingInfo.ChangedFields == null)
            {
                processingInfo.ChangedFields = new Dictionary<string, object>();
            }
            // Only an Issue carries CustomFieldValues; for any other object, customfield_ mappings
            // go through the reflection lookup below.
            var customObject = jiraObject as Issue;
            foreach (var mappingItem in fieldMappings)
            {
                if (customObject != null && mappingItem.ExternalFieldName.StartsWith("customfield_"))
                {
                    // Get Jira custom field value
                    long fieldIndex;
                    // The number after the prefix is the dictionary key, so customfield_10010
                    // looks up 10010. An unparsable or absent key adds nothing and logs nothing.
                    if (long.TryParse(mappingItem.ExternalFieldName.Replace("customfield_", ""), out fieldIndex))
                    {
                        if (customObject.CustomFieldValues.ContainsKey(fieldIndex))
                        {
                            AddChangedFieldValue(processingInfo, mappingItem, mappingItem.ExternalFieldName, customObject.CustomFieldValues[fieldIndex]);
                        }
                    }
                    continue;
                }
                var foundProperty = dtype.GetProperty(mappingItem.ExternalFieldName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (foundProperty == null)
                {
                    connectLogger.Warn("The '{0}' field was not found. Jira type: {1}.",
                        mappingItem.ExternalFieldName, jiraObject.GetType().Name);
                    continue;
                }
                var value = foundProperty.GetValue(jiraObject);
                // Same add-or-replace rule as AddChangedFieldValue, written inline.
                if (processingInfo.ChangedFields.ContainsKey(mappingItem.ExternalFieldName))
                {
                    processingInfo.ChangedFields[mappingItem.ExternalFieldName] = value;
                }
                else
                {
                    processingInfo.ChangedFields.Add(mappingItem.ExternalFieldName, value);
                }
            }

            return processingInfo;
        }

        /// <summary>
        /// Check if entity suitable for given connect
        /// </summary>
        /// <param name="entity">Entity for checking</param>
        /// <param name="connect">Connect configuration</param>
        /// <returns>True is success</returns>
        public bool CheckEntitySuitsConnect<TEntity>(TEntity entity, Connect connect) 
            where TEntity : class, IEntity, IIdentifiableEntity<int>
        {
            // A null entity never suits a connect.
            if (entity == null)
            {
                return false;
            }

            _logger.Trace("check issue with id {0} suits filter {1}", entity.Id, connect.Filter);

            // A blank filter, or one that the parser turns into null, lets every entity through.
            if (string.IsNullOrWhiteSpace(connect.Filter))
            {
                return true;
            }

            var filter = _expressionParser.Parse<TEntity>(connect.Filter);

            if (filter == null)
            {
                return true;
            }

            // The parsed expression is compiled anew on every call and then run against the
            // entity.
            return filter.Compile().Invoke(entity);
        }
    }
}
