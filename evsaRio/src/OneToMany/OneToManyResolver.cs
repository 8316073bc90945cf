/*
 * Decides which destination connects an entity change is sent to when several connects could
 * apply, using stored integration links as the record of what is already synchronized. For an add,
 * connects without One-To-Many status are all kept and Secondary ones are dropped. A Primary
 * connect is kept only if no other connect of the same integration already has a link for the
 * entity, which the static helper checks by querying the link manager once per connect. For an
 * update or delete, a connect is kept only if it has its own link for the entity. Both filters
 * return inputs of zero or one connect as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts.OneToMany;

namespace evsaRio.OneToMany
{
    public class OneToManyResolver : IOneToManyResolver
    {
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly ILogger _logger;

        public OneToManyResolver(IIntegrationLinkManager integrationLinkManager, ILogManager logManager)
        {
            _integrationLinkManager = integrationLinkManager;
            _logger = logManager.GetLogger("OneToManyResolver");
            // Defaults to on. Callers may switch it off to silence the per-connect choice traces,
            // but a skipped Primary connect and the missing-status warning are still logged.
            LogConnectChoice = true;
        }

        /// <summary>
        /// Displays info in a log when a connect is selected, skipped etc.
        /// </summary>
        public bool LogConnectChoice { get; set; }

        /// <summary>
        /// Filters a list of connects that are marketed as One-To-Many. First connect entry is taken into consideration
        ///     unless it has already been linked with a selected integration.
        /// </summary>
        public IEnumerable<Connect> FilterConnectsForAddOperation(string internalEntityCode, int internalId, IEnumerable<Connect> connects)
        {
            // A null input yields null rather than an empty sequence, so callers must handle both.
            if (connects == null) return null;

            // Materialized once so the sequence is not enumerated again by the length check, the
            // warning query and the per-Primary lookups.
            var connectArray = connects.ToArray();

            if (!connectArray.Any()) return connectArray;

            var filteredConnects = new List<Connect>();

            // With a single connect there is nothing to choose between, so it is returned even
            // when its status is Secondary. The One-To-Many rules apply only from two connects up.
            if (connectArray.Length <= 1) return connectArray;

            //if there is any non-one-to-many, log a warning
            var nonOneToManyConnects = connectArray.Where(c => c.OneToManyStatus == ConnectOneToManyStatus.None).ToArray();

            // Written once per call whatever LogConnectChoice says, listing the ids
            // comma-separated, for example '3, 7'.
            if (nonOneToManyConnects.Any())
            {
                var ids = string.Join(", ", nonOneToManyConnects.Select(c => c.Id.ToString()));
                _logger.Warn(
                    "The following destination connects do not have One-To-Many status set: '{0}'. Possible multiple synchronization.",
                    ids);
            }

            // Each connect is judged in input order. A status that is none of None, Secondary or
            // Primary is neither kept nor logged.
            foreach (var connect in connectArray)
            {
                if (connect.OneToManyStatus == ConnectOneToManyStatus.None)
                {
                    filteredConnects.Add(connect);
                    continue;
                }

                if (connect.OneToManyStatus == ConnectOneToManyStatus.Secondary)
                {
                    if (LogConnectChoice)
                        _logger.Trace(
                            "Connect with Id '{0}' has One-to-many status 'Secondary' and will be skipped for entity '{1}' with Id={2}",
                            connect.Id, internalEntityCode, internalId);

                    continue;
                }

                // The other connects of the same integration include every status, not only
                // One-To-Many ones. The Primary itself is excluded by Id, so its own link cannot
                // block it.
                if (connect.OneToManyStatus == ConnectOneToManyStatus.Primary)
                {
                    // filter out all other OneToMany connects with the same integration
                    var otherConnectsToFilter =
                        connectArray.Where(c => c.IntegrationId == connect.IntegrationId && c.Id != connect.Id);
                    var existingIntegrationLinks = OneToManyResolverHelper.GetExistingIntegrationLinks(internalEntityCode,
                        internalId, otherConnectsToFilter, _integrationLinkManager);
                    // Example: connects 1 (Primary) and 2 (Secondary) share an integration, and
                    // connect 2 already has a link for this entity. Connect 1 is then skipped, and
                    // connect 2 is skipped for being Secondary, so neither is returned. This trace
                    // does not depend on LogConnectChoice.
                    if (existingIntegrationLinks.Any())
                    {
                        // another explicit connect entry is linked with this QAC entity, so this one should be skipped
                        var allLinkedJiraIssueKeys = string.Join(", ", existingIntegrationLinks.Select(l => l.ForeignId));
                        _logger.Trace(
                            "Entity '{0}' with Id={1} is already linked with the following Jira Issues: '{2}'. Adding new link to connect with Id={3} will be skipped.",
                            internalEntityCode, internalId, allLinkedJiraIssueKeys, connect.Id);
                    }
                    else
                    {
                        // no previously linked jira issue key, add it to the stack and log it
                        filteredConnects.Add(connect);
                        if (LogConnectChoice)
                            _logger.Trace("Connect with Id '{0}' was chosen as a primary connect for entity '{1}' with Id={2}",
                                connect.Id, internalEntityCode, internalId);
                    }
                }
            }

            // May be empty when every connect was Secondary or blocked by an existing link.
            return filteredConnects;
        }

        /// <summary>
        /// For update/delete operations filters connects to verify that an instance of IntegrationLink does exist for particular connect.
        /// </summary>
        public IEnumerable<Connect> FilterConnectsForUpdateOrDeleteOperation(string operationName, string internalEntityCode, int internalId, IEnumerable<Connect> connects)
        {
            if (connects == null) return null;

            var connectArray = connects.ToArray();

            if (!connectArray.Any()) return connectArray;

            var filteredConnects = new List<Connect>();

            // As in the add filter, a single connect is returned without checking that it has any
            // link.
            if (connectArray.Length <= 1) return connectArray;

            foreach (var connect in connectArray)
            {
                var connectId = connect.Id;
                // Links match on connect id and internal entity id. For the codes "Notes" and
                // "Attachements" (compared exactly as written), the link's sub-entity code must
                // equal the entity code. Any other entity requires an empty sub-entity code, so a
                // sub-entity link never counts for a parent entity.
                System.Linq.Expressions.Expression<Func<IntegrationLink, bool>> predicate =
                    link => link.ConnectId == connectId && link.InternalId == internalId;
                if (internalEntityCode == "Notes" || internalEntityCode == "Attachements")
                    predicate = predicate.And(link => link.SubEntityCode == internalEntityCode);

                else
                    predicate = predicate.And(link => link.SubEntityCode == string.Empty);

                // One query per connect. A connect is chosen if at least one matching link exists,
                // and both outcomes are traced regardless of LogConnectChoice.
                var existingLinks = _integrationLinkManager.GetCollection(predicate).ToArray();
                if (!existingLinks.Any())
                {
                    _logger.Trace("Connect with Id '{0}' was skipped for operation '{1}' on entity '{2}' with Id={3}", connect.Id, operationName, internalEntityCode, internalId);
                    continue;
                }

                filteredConnects.Add(connect);
                _logger.Trace("Connect with Id '{0}' was chosen for operation '{1}' on entity '{2}' with Id={3}", connect.Id, operationName, internalEntityCode, internalId);
            }

            return filteredConnects;
        }
    }

    /// <summary>
    /// Collects the links that each given connect already has for the entity, in connect order,
    /// using the same sub-entity rule as the update/delete filter. An empty connect sequence gives
    /// an empty list.
    /// </summary>
    public static class OneToManyResolverHelper
    {
        public static List<IntegrationLink> GetExistingIntegrationLinks(
            string internalEntityCode,
            int internalId,
            IEnumerable<Connect> connects,
            IIntegrationLinkManager integrationLinkManager)
        {
            var existingIntegrationLinks = new List<IntegrationLink>();

            foreach (var connect in connects)
            {
                var connectId = connect.Id;
                System.Linq.Expressions.Expression<Func<IntegrationLink, bool>> predicate =
                    link => link.ConnectId == connectId && link.InternalId == internalId;

                if (internalEntityCode == "Notes" || internalEntityCode == "Attachements")
                {
                    predicate = predicate.And(link => link.SubEntityCode == internalEntityCode);
                }
                else
                {
                    predicate = predicate.And(link => link.SubEntityCode == string.Empty);
                }

                // Results from all connects are concatenated, so the caller learns only whether
                // any exist, not which connect holds them.
                existingIntegrationLinks.AddRange(integrationLinkManager.GetCollection(predicate));
            }

            return existingIntegrationLinks;
        }
     
    }
}
