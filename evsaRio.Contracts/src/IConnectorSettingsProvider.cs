/*
 * Supplies active connects, either all of them or per project, in full form or in basic form with
 * instances. LoadMappingItems fills a connect's mapping items and returns a Connect. It also
 * exposes a notification server URL and an item link base host.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts
{
    public interface IConnectorSettingsProvider
    {
        IEnumerable<Connect> GetActiveConnectsByProject(int projectId);
        IEnumerable<Connect> GetActiveConnectsBasicByProjectWithInstances(int projectId);
        IEnumerable<Connect> GetAllActiveConnects();
        IEnumerable<Connect> GetActiveConnectsBasicWithInstances();
        Connect LoadMappingItems(Connect connect);

        string NotificationServerUrl { get; }
        string ItemLinkBaseHost { get; }
    }
}
