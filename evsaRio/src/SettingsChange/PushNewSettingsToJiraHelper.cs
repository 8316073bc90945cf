/*
 * Registers or removes a connection record on the Jira side. PushNewSettingsToJira reads the
 * webhook URL from config and picks a host for item links. It chooses the page and item type from
 * the entity code, and the scheme from ForceSSL. It also builds a JQL filter from the connection's
 * project, issue type and extra filter. Then it adds the record if a lookup finds none, and
 * updates it otherwise. RemoveSettingsFromJira deletes the record by connection id. Failures while
 * talking to Jira are logged, not thrown.
 */
using System;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Jira.Contracts;

namespace evsaRio.SettingsChange
{
    public class PushNewSettingsToJiraHelper : IPushNewSettingsToJiraHelper
    {
        private const string DefectsAsp = "Defects.asp";
        private const string RequirementsAsp = "Requirements.asp";

        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly IProjectManager _projectManager;
        private readonly IConnectionInfoDataProviderFactory _connectionInfoDataProviderFactory;
        private readonly IConnectorSettingsProvider _connectorSettingsProvider;
        private readonly ILogger _logger;

        public PushNewSettingsToJiraHelper(
            IGlobalSettingsProvider globalSettingsProvider,
            IConfigProvider configProvider,
            IProjectManager projectManager, 
            IConnectionInfoDataProviderFactory connectionInfoDataProviderFactory,
            IConnectorSettingsProvider connectorSettingsProvider,
            ILogManager logManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
            _projectManager = projectManager;
            _connectionInfoDataProviderFactory = connectionInfoDataProviderFactory;
            _connectorSettingsProvider = connectorSettingsProvider;
            _logger = logManager.GetLogger("PushNewSettingsToJiraHelper");
        }

        public void PushNewSettingsToJira(ZALNETIA.Common.Domain.Connector.Connect connect)
        {
            var appCode = _globalSettingsProvider.AppCode;
            const string connectorWebhookUrlKey = "ConnectorWebhookUrl";
            string webHookUrlToPerson;
            // Without a webhook URL, the method logs an error and returns without contacting Jira.
            if (!_configProvider.TryGetValue(appCode, connectorWebhookUrlKey, out webHookUrlToPerson))
            {
                _logger.Error($"Could not find '{connectorWebhookUrlKey}' value.");
                return;
            }

            var itemLinkBaseHost = _connectorSettingsProvider.ItemLinkBaseHost;
            // The link host is chosen in this order: the ItemLinkBaseHost setting, then the
            // IPAddress config value, then the host part of the webhook URL.
            if (string.IsNullOrWhiteSpace(itemLinkBaseHost))
            {
                _logger.Info("No ItemLinkBaseHost value available.");
                // Set value from URL
                if (!_configProvider.TryGetValue(appCode, "IPAddress", out  itemLinkBaseHost))
                {
                    // new Uri throws when the webhook value is not an absolute URI. This line sits
                    // outside the try below, so that exception reaches the caller.
                    itemLinkBaseHost = new Uri(webHookUrlToPerson).Host;
                }
            }

            string targetAsp;
            string qacItemType;
            // Only Defect and Requirement are handled. Any other entity code throws before
            // anything is sent to Jira.
            switch (connect.EntityCode)
            {
                case EntityCode.Defect:
                    {
                        targetAsp = DefectsAsp;
                        qacItemType = "Defect";
                        break;
                    }
                case EntityCode.Requirement:
                    {
                        targetAsp = RequirementsAsp;
                        qacItemType = "Requirement";
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }

            const string forceSslKey = "ForceSSL";
            string isForceSslValue;
            // && binds tighter than ?:, so https is used only when ForceSSL exists and equals "Y"
            // in any letter case. A missing key or any other value gives http.
            string schema = _configProvider.TryGetValue(appCode, forceSslKey, out isForceSslValue) 
                && isForceSslValue.ToUpper() == "Y" ? "https" : "http";
            var template = string.Format("{2}://{0}/{1}?id=%s", itemLinkBaseHost, targetAsp, schema);
            // TrimEnd strips every trailing slash, so appending "/ItemChanged" later leaves
            // exactly one separator.
            if (webHookUrlToPerson.EndsWith("/"))
            {
                webHookUrlToPerson = webHookUrlToPerson.TrimEnd('/');
            }

            var dataProvider = _connectionInfoDataProviderFactory.CreateProvider(connect.Integration);
            // The extra filter is wrapped in parentheses so an OR inside it cannot escape the AND.
            // For example: project = 'P' AND issuetype = 'Bug' AND (a OR b).
            var filterExpression = string.Format("project = '{0}' AND issuetype = '{1}'",
                connect.ExternalProject, connect.ExternalIssueType);
            if (!string.IsNullOrWhiteSpace(connect.ExternalFilter))
            {
                filterExpression += string.Format(" AND ({0})", connect.ExternalFilter);
            }
            var qacProjectName = _projectManager.GetProjectName(connect.ProjectId);
            var title = string.Format("{0} - {1}", qacProjectName, qacItemType);
            // The GUID is the connection id in upper case, and a lookup uses the same connection
            // id. Active is true only when both the connection and its integration are active.
            var connectionInfo = new Models.Jira.ConnectionInfo
            {
                GUID = connect.Id.ToString().ToUpper(),
                Title = title,
                Url = webHookUrlToPerson + @"/ItemChanged",
                Active = connect.IsActive && connect.Integration.IsActive,
                Filter = filterExpression,
                Fields = new string[0],
                Template = template
            };
            try
            {
                Models.Jira.ConnectionInfo item = null;
                // Any error from the lookup is treated as "not found": it is traced, and the
                // record is added instead of updated.
                try
                {
                    item = dataProvider.GetConnectionInfo(connect.Id);
                }
                catch (Exception)
                {
                    _logger.Trace("connection with id {0} was not found", connect.Id);
                }

                if (item == null)
                {
                    var addedConnectionInfo = dataProvider.AddConnectionInfo(connectionInfo);
                    _logger.Trace("connection added: {0}", addedConnectionInfo.GUID);
                }
                else
                {
                    var updatedConnectionInfo = dataProvider.UpdateConnectionInfo(connectionInfo);
                    _logger.Trace("connection updated: {0}", updatedConnectionInfo.GUID);
                }
            }
            catch (Exception ex)
            {
                // Errors from the add or the update are logged with their message, and the method
                // returns normally.
                _logger.Error(ex, "Error while updating connection in Jira, {0}", ex.Message);
            }
        }

        public void RemoveSettingsFromJira(ZALNETIA.Common.Domain.Connector.Connect connect)
        {
            var dataProvider = _connectionInfoDataProviderFactory.CreateProvider(connect.Integration);
            try
            {
                try
                {
                    // The lookup result is ignored. A failed lookup is logged, but the delete
                    // below is still attempted.
                    dataProvider.GetConnectionInfo(connect.Id);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "connection with id {0} was not found", connect.Id);
                }
                dataProvider.DeleteConnectionInfo(connect.Id);
            }
            catch (Exception ex)
            {
                // A failed delete is logged and not rethrown.
                _logger.Error(ex, "Error while deleting connection in Jira, {0}", ex.Message);
            }
        }
    }
}
