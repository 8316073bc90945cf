/*
 * Supplies connector settings read from the "ConnectorSettings" configuration section, and active
 * connects fetched through IConnectManager. Each connect query first filters in the manager by
 * IsActive, and optionally by project. It then keeps, in memory, only connects whose Integration
 * exists and is itself active.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;

namespace evsaRio
{
    public class ConnectorSettingsProvider : IConnectorSettingsProvider
    {
        private readonly NameValueCollection _section;
        private readonly IConnectManager _connectManager;
        private ILogger _logger;

        public ConnectorSettingsProvider(IConnectManager connectManager, IConnectLogManager logManager)
        {
            // Section is read once at construction; the URL properties index into it on every
            // access.
            _section = (NameValueCollection)ConfigurationManager.GetSection("ConnectorSettings");
            _connectManager = connectManager;
            _logger = logManager.GetLogger("ConnectorSettingsProvider");
        }

        public string NotificationServerUrl => _section["NotificationServerUrl"];

        public string ItemLinkBaseHost => _section["ItemLinkBaseHost"];

        /// <summary>
        /// Returns a new single-element array on each read.
        /// </summary>
        public int[] DeptIds => new int[] { 8162 };

        public IEnumerable<Connect> GetActiveConnectsByProject(int projectId)
        {
            var prjId = projectId;
            // A connect with a null Integration is treated as inactive and dropped.
            return _connectManager.GetCollection(c => c.ProjectId == prjId && c.IsActive).Where(c => c.Integration?.IsActive ?? false);
        }

        public IEnumerable<Connect> GetActiveConnectsBasicByProjectWithInstances(int projectId)
        {
            var prjId = projectId;
            // Same filtering as above but through the manager's basic-with-instances query.
            return _connectManager.GetCollectionBasicWithInstances(c => c.ProjectId == prjId && c.IsActive)
                .Where(c => c.Integration?.IsActive ?? false);
        }

        public IEnumerable<Connect> GetAllActiveConnects()
        {
            return _connectManager.GetCollection(c => c.IsActive).Where(c => c.Integration?.IsActive ?? false);
        }

        public IEnumerable<Connect> GetActiveConnectsBasicWithInstances()
        {
            return _connectManager.GetCollectionBasicWithInstances(c => c.IsActive).Where(c => c.Integration?.IsActive ?? false);
        }

        public Connect LoadMappingItems(Connect connect)
        {
            // Pure delegation; the caller should use the returned connect rather than assume the
            // argument was filled in.
            return _connectManager.LoadMappingItems(connect);
        }
    }
}
