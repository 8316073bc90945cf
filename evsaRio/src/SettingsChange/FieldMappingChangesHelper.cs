/*
 * Applies a connection's field mappings that are not yet applied. Each one is sorted by its update
 * direction. Mappings set to DoNotApply are only marked applied. For each of the other two
 * directions that has mappings, a background field sync is started with those mappings and a step
 * of 100 links. Those mappings are then marked applied and saved.
 */
using System;
using System.Linq;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.Models.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio.SettingsChange
{
    public class FieldMappingChangesHelper : IFieldMappingChangesHelper
    {
        private readonly IMappingItemManager _mappingItemManager;
        private readonly IFieldsSynchronizer _fieldsSynchronizer;

        private readonly ILogger _logger;

        public FieldMappingChangesHelper(
            IMappingItemManager mappingItemManager,
            IFieldsSynchronizer fieldsSynchronizer,
            ILogManager logManager)
        {
            _mappingItemManager = mappingItemManager;
            _fieldsSynchronizer = fieldsSynchronizer;
            _logger = logManager.GetLogger("FieldMappingChanges Helper");
        }

        public void ProcessFieldMappingChanges(ZALNETIA.Common.Domain.Connector.Connect connect)
        {
            _logger.Trace("Check mappings for connect {0}", connect.Id);
            // This is a deferred query, so every Any, Count and foreach below evaluates it again
            // against connect.FieldMappings at that moment.
            var unappliedMappings =
                connect.FieldMappings.Where(
                    fm => !fm.IsApplyed);

            // With nothing unapplied, nothing is saved and no sync starts.
            if (!unappliedMappings.Any())
            {
                _logger.Info("No unapplied field mapping changes in connect.");
                // No unapplied changes to process?
                return;
            }

            var byassMappings =
                unappliedMappings.Where(
                    fm => fm.UpdateDirection == FieldMappingUpdateDirectionEnum.DoNotApply);
            _logger.Trace("Number of bypassed fields: {0}", byassMappings.Count());

            var jiraToQacMappings =
                unappliedMappings.Where(
                    fm => fm.UpdateDirection == FieldMappingUpdateDirectionEnum.JiraToQac);
            _logger.Trace("Number of fields moving data to QAC: {0}", jiraToQacMappings.Count());

            var qacToJiraMappings =
                unappliedMappings.Where(
                    fm => fm.UpdateDirection == FieldMappingUpdateDirectionEnum.QacToJira);
            _logger.Trace("Number of fields moving data to Jira: {0}", qacToJiraMappings.Count());

            // Setting IsApplyed here drops these mappings from unappliedMappings. The direction
            // filters below still see their own mappings because those have not been marked yet.
            foreach (var fieldMapping in byassMappings)
            {
                // Just mark the mapping as applied without values update
                fieldMapping.IsApplyed = true;
                _mappingItemManager.Update(fieldMapping);
            }

            if (jiraToQacMappings.Any())
            {
                // Start Jira to QAC task
                _fieldsSynchronizer.Start(
                    connect,
                    jiraToQacMappings.ToArray(),
                    DirectionEnum.JiraToQac,
                    100);
                foreach (var fieldMapping in jiraToQacMappings)
                {
                    fieldMapping.IsApplyed = true;
                    _mappingItemManager.Update(fieldMapping);
                }
            }

            if (qacToJiraMappings.Any())
            {
                // Start QAC to Jira task
                _fieldsSynchronizer.Start(
                    connect,
                    qacToJiraMappings.ToArray(),
                    DirectionEnum.QacToJira,
                    100);
                foreach (var fieldMapping in qacToJiraMappings)
                {
                    fieldMapping.IsApplyed = true;
                    _mappingItemManager.Update(fieldMapping);
                }
            }
        }
    }
}
