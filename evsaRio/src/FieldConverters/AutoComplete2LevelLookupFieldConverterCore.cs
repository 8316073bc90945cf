/*
 * Converts values between a QAComplete two-level lookup field and a Jira lookup field. The
 * QAComplete options are flattened into pseudo-items: each child becomes "Parent/Child" carrying
 * the child's value, and each top-level option is then added with its own caption and value. Both
 * directions match a pseudo-item's caption to a Jira item's Value text. From QAComplete, the Jira
 * Key is returned. From Jira, the QAComplete value is returned. A missing match on the QAComplete
 * side logs a warning and yields an empty string, while an unknown Jira key throws.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.FieldConverters.Exceptions;
using ZALNETIA.Common.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace evsaRio.FieldConverters
{
    public class AutoComplete2LevelLookupFieldConverterCore : IAutoComplete2LevelLookupFieldConverterCore
    {
        private readonly IConnectLogger _connectLogger;
        private readonly ZALNETIA.Common.Contracts.IScopeSupportProvider _scopeSupportProvider;
        private readonly IMetadataManager _metadataManager;
        private readonly IComboboxManager _comboboxManager;

        public AutoComplete2LevelLookupFieldConverterCore(IMetadataManager metadataManager, IComboboxManager comboboxManager, IConnectLogger connectLogger, ZALNETIA.Common.Contracts.IScopeSupportProvider scopeSupportProvider)
        {
            _metadataManager = metadataManager;
            _comboboxManager = comboboxManager;
            _connectLogger = connectLogger;
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// Resolves the stored QAComplete value to its caption, then to a Jira key. Example: parent
        /// "Hardware" with child "Disk" valued "17" gives caption "Hardware/Disk"; a Jira item with
        /// Value "Hardware/Disk" and Key "10001" makes input "17" return "10001".
        /// </summary>
        public string ConvertAutoCompleteLookupValueFromQacToJira(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString)
        {
            var fieldName = mappingItem.InternalFieldName;

            var qacLookupValues = GetTwoLevelsLookupPseudoItems(connect, fieldName);

            // Child pseudo-items precede top-level ones in the list, so if a parent and a child
            // share a value string, the child's composite caption is the one matched.
            var qacLookupItem = qacLookupValues.FirstOrDefault(i => i.Value == sourceString);

            if (qacLookupItem == null)
            {
                _connectLogger.Warn("No QAComplete lookup value was found for the '{0}' item in QAComplete lookup field '{1}'.", sourceString, fieldName);

                return string.Empty;
            }

            // The comparison is exact and case-sensitive, so a Jira option must carry the full
            // composite text, such as "Hardware/Disk", to match a child.
            var jiraLookupValue = jiraLookupValues.FirstOrDefault(v => v.Value == qacLookupItem.Caption);

            if (jiraLookupValue != null)
            {
                return jiraLookupValue.Key;
            }
            else
            {
                _connectLogger.Warn("No Jira lookup value was found for the QAComplete lookup value '{0}'.", sourceString);

                return string.Empty;
            }
        }

        /// <summary>
        /// An unknown Jira key throws LookupConversionArgumentException here, while the opposite
        /// direction only warns and returns an empty string.
        /// </summary>
        public string ConvertAutoCompleteLookupValueFromJiraToQac(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString)
        {
            var jiraLookupItem = jiraLookupValues.FirstOrDefault(v => v.Key == sourceString);

            if (jiraLookupItem == null)
            {
                throw new LookupConversionArgumentException(
                    $"No Jira lookup value was found for the '{sourceString}' item in the Jira lookup field '{mappingItem.ExternalFieldName}'.");
            }

            var fieldName = mappingItem.InternalFieldName;
            var qacLookupValues = GetTwoLevelsLookupPseudoItems(connect, fieldName);
            // Children come first in the list, so if a top-level caption were identical to a
            // composite caption, the child's value would be returned.
            var qacLookupItem = qacLookupValues.FirstOrDefault(i => i.Caption == jiraLookupItem.Value);
            if (qacLookupItem != null)
            {
                return qacLookupItem.Value;
            }
            else
            {
                _connectLogger.Warn("No QAComplete lookup value was found for Jira lookup ID '{0}' and value '{1}'.", jiraLookupItem.Value, sourceString);

                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the pseudo-item list from the field's current combobox values, re-reading the
        /// metadata on every conversion call.
        /// </summary>
        private IEnumerable<TwoLevelsLookupPseudoItem> GetTwoLevelsLookupPseudoItems(Connect connect, string fieldName)
        {
            // Because && binds tighter than ||, a field matches either by exact Name, or by
            // Caption when its Name contains "Custom". The first match in project order wins.
            var field = _metadataManager.GetProjectFields(connect.EntityCode, connect.ProjectId)
                                        .FirstOrDefault(x => x.Name == fieldName ||
                                                             x.Name.Contains("Custom") && x.Caption == fieldName);
            if (field == null)
            {
                throw new NotFoundException($"The field '{fieldName}' was not found.");
            }

            // The list is materialised so that the two passes below enumerate the combobox values
            // only once.
            var lookups = _comboboxManager.GetComboboxValuesByFieldName(field).ToList();

            // Parents whose Items are null or empty contribute no children here, but they still
            // appear in the flat pass below.
            var result = lookups.Where(l1 => l1.Items != null && l1.Items.Any()).SelectMany(l1 => l1.Items.Select(l2 => new TwoLevelsLookupPseudoItem
            {
                Caption = l1.Caption + "/" + l2.Caption,
                Value = l2.Value
            })).ToList();

            // Every top-level option is appended, including parents that have children, so a
            // parent alone remains selectable by its plain caption.
            var flatList = lookups.Select(l1 => new TwoLevelsLookupPseudoItem
            {
                Caption = l1.Caption,
                Value = l1.Value
            });
            result.AddRange(flatList);

            return result;
        }

        /// <summary>
        /// Holds one selectable option as seen from Jira: the QAComplete stored value and the
        /// display caption used for matching.
        /// </summary>
        private class TwoLevelsLookupPseudoItem
        {
            public string Value { get; set; }
            public string Caption { get; set; }
        }
    }
}
