/*
 * Contracts for a provider that lists, fetches, adds, updates and deletes ConnectionInfo records
 * keyed by Guid, and for a factory that builds one from an Integration.
 */
using System;
using System.Collections.Generic;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Domain;

namespace evsaRio.Jira.Contracts
{
    public interface IConnectionInfoDataProvider
    {
        IEnumerable<ConnectionInfo> GetConnectionInfos();
        ConnectionInfo GetConnectionInfo(Guid connectId);
        ConnectionInfo AddConnectionInfo(ConnectionInfo connectionInfo);
        ConnectionInfo UpdateConnectionInfo(ConnectionInfo connectionInfo);
        ConnectionInfo DeleteConnectionInfo(Guid connectId);

        /// <summary>
        /// Settable, so the Integration in use can be changed after the provider is created.
        /// </summary>
        Integration Integration { get; set; }

    }

    public interface IConnectionInfoDataProviderFactory
    {
        IConnectionInfoDataProvider CreateProvider(Integration instance);
    }
}
