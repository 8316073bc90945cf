/*
 * Three related contracts for initial synchronization. The synchronizer and its adapter offer the
 * same three operations: a time-window run, adding one item by key, and updating one item. The
 * adapter names the run SynchronizeConnection. The Jira variant extends the synchronizer with a
 * per-issue call that receives an existing link and a Jira data provider.
 */
using System;
using System.Threading;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Jira.Contracts;
using evsaRio.Models.Jira;

namespace evsaRio.Contracts.InitialSynchronization
{
    public interface IInitialConnectSynchronizer
    {
        /// <summary>
        /// start is nullable while finish is required. The result is also a nullable
        /// DateTimeOffset, and syncUpdated is a separate flag.
        /// </summary>
        DateTimeOffset? Run(DateTimeOffset? start, DateTimeOffset finish, bool syncUpdated, Connect connect, CancellationToken cancellationToken);
        void AddItemToSynchronization(Connect connect, string itemKey, bool dropOldLink, CancellationToken cancellationToken);
        void UpdateItem(Connect connect, string itemKey, CancellationToken cancellationToken);
    }

    public interface IInitialConnectSynchronizerAdapter
    {
        DateTimeOffset? SynchronizeConnection(DateTimeOffset? start, DateTimeOffset finish, bool syncUpdated, Connect connect, CancellationToken token);
        void AddItemToSynchronization(Connect connect, string id, bool dropOldLink, CancellationToken cancellationToken);
        void UpdateItem(Connect connect, string id, CancellationToken cancellationToken);
    }

    public interface IJiraInitialConnectSynchronizer : IInitialConnectSynchronizer
    {
        /// <summary>
        /// Both bulkSyncId and cancellationToken are nullable here, unlike the plain tokens taken
        /// by the other calls.
        /// </summary>
        bool SynchronizeIssue(Connect connect, Issue issue, IntegrationLink existingIntegrationLink, IJiraDataProvider jiraDataProvider, Guid? bulkSyncId, CancellationToken? cancellationToken);
    }
}
