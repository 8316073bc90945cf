/*
 * IntegrationLink manager keyed by Guid; per connector id, links are found by internal int id or
 * by external string key, each with a sub-entity code, and saved through one add-or-update call.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using IntegrationLink = ZALNETIA.Common.Domain.Connector.IntegrationLink;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IIntegrationLinkManager : IManagerContract<IntegrationLink, Guid>
    {
        IntegrationLink SearchIntegrationLinkByInternalId(Guid connectId, int internalId, string subEntityCode);

        IntegrationLink SearchIntegrationLinkByExternalId(Guid connectId, string jiraKey, string subEntityCode);

        void AddOrUpdate(Guid connectId, IntegrationLink integrationLink);
    }
}
