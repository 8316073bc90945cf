/*
 * Marks the start and end of a bulk synchronization on a connector connection, per direction, by
 * storing or clearing the sync id and type on the connect through the connect manager and writing
 * an integration audit entry for each changed field. Both public methods switch the shared request
 * context to the connector-connection entity and the connect's project only while the data calls
 * run, and restore the caller's values in a finally block. Once the context is restored, each
 * method notifies every project in the connect's integration department that the connection was
 * updated.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Post;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Models.Constants;
using System;
using System.Linq;

namespace evsaRio.InitialSynchronization
{
    public class BulkSyncStateHelper : IBulkSyncStateHelper
    {
        private readonly IConnectManager _connectManager;
        private readonly IProjectManager _projectManager;
        /// <summary>
        /// Request context shared with the rest of the request; the methods below overwrite its
        /// EntityCode and ProjId only temporarily.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly INotificationSender _notificationSender;
        private readonly IIntegrationAuditManager _auditManager;
        private readonly ILogger _logger;

        public BulkSyncStateHelper(ILorbevelRequestContext lorbevelRequestContext, IConnectManager connectManager, IProjectManager projectManager, IIntegrationAuditManager auditManager, INotificationSender notificationSender, ILogManager logManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _connectManager = connectManager;
            _projectManager = projectManager;
            _auditManager = auditManager;
            _notificationSender = notificationSender;
            _logger = logManager.GetLogger("Bulk synchronization");
        }

        /// <summary>
        /// Stores syncId and syncType as the current synchronization for the given direction. Any
        /// direction other than Outgoing or Incoming throws ArgumentOutOfRangeException once the
        /// finally block has restored the context, and then no notification is sent.
        /// </summary>
        public void SetSynchronizationStarted(Connect connect, DirectionEnum direction, Guid syncId, BulkSyncType syncType)
        {
            var originalEntityCode = _lorbevelRequestContext.EntityCode;
            var originalProjectId = _lorbevelRequestContext.ProjId;

            // The finally block puts the caller's entity code and project id back even when an
            // update, an audit call or an unknown direction throws, so later code in the same
            // request sees its own context again.
            try
            {
                _lorbevelRequestContext.EntityCode = ZALNETIA.Common.Constants.EntityCode.ConnectorConnection;
                _lorbevelRequestContext.ProjId = connect.ProjectId;

                // Fetched before the update call; its fields supply the old values written into
                // the audit entries.
                var oldConnect = _connectManager.LazyGet(connect.Id);

                switch (direction)
                {
                    case DirectionEnum.Outgoing:
                        _connectManager.UpdateOutgoingSyncData(connect.Id, syncId, (int)syncType);
                        _auditManager.Add(WriteIntegrationAudit<Connect>.CreateAuditForUpdatedEntity(connect.Id, "OutgoingSyncId", oldConnect.OutgoingSyncId, syncId));
                        _auditManager.Add(WriteIntegrationAudit<Connect>.CreateAuditForUpdatedEntity(connect.Id, "OutgoingSyncType", (int)oldConnect.OutgoingSyncType, (int)syncType));
                        break;
                    case DirectionEnum.Incoming:
                        _connectManager.UpdateIncomingSyncData(connect.Id, syncId, (int)syncType);
                        _auditManager.Add(WriteIntegrationAudit<Connect>.CreateAuditForUpdatedEntity(connect.Id, "IncomingSyncId", oldConnect.IncomingSyncId, syncId));
                        _auditManager.Add(WriteIntegrationAudit<Connect>.CreateAuditForUpdatedEntity(connect.Id, "IncomingSyncType", (int)oldConnect.IncomingSyncType, (int)syncType));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("direction", direction, null);
                }
            }
            finally
            {
                _lorbevelRequestContext.EntityCode = originalEntityCode;
                _lorbevelRequestContext.ProjId = originalProjectId;
            }

            SendSyncUpdatedNotification(connect);
        }

        /// <summary>
        /// Ends the synchronization only if syncId matches the id stored for that direction: the id
        /// is cleared and the stored sync type is passed back unchanged. A mismatch is only logged
        /// as a warning, for example when a later SetSynchronizationStarted call has replaced the
        /// stored id.
        /// </summary>
        public void SetSynchronizationFinished(Connect connect, DirectionEnum direction, Guid syncId)
        {
            var originalEntityCode = _lorbevelRequestContext.EntityCode;
            var originalProjectId = _lorbevelRequestContext.ProjId;

            try
            {
                _lorbevelRequestContext.EntityCode = ZALNETIA.Common.Constants.EntityCode.ConnectorConnection;
                _lorbevelRequestContext.ProjId = connect.ProjectId;

                var oldConnect = _connectManager.LazyGet(connect.Id);

                switch (direction)
                {
                    case DirectionEnum.Outgoing:
                        if (oldConnect.OutgoingSyncId == syncId)
                        {
                            _connectManager.UpdateOutgoingSyncData(connect.Id, null, (int)oldConnect.OutgoingSyncType);
                            _auditManager.Add(WriteIntegrationAudit<Connect>.CreateAuditForUpdatedEntity(connect.Id, "OutgoingSyncId", oldConnect.OutgoingSyncId, null));
                        }
                        else
                        {
                            LogUnknownSyncMarkerError(connect.Id, syncId);
                        }
                        break;
                    case DirectionEnum.Incoming:
                        if (oldConnect.IncomingSyncId == syncId)
                        {
                            _connectManager.UpdateIncomingSyncData(connect.Id, null, (int)oldConnect.IncomingSyncType);
                            _auditManager.Add(WriteIntegrationAudit<Connect>.CreateAuditForUpdatedEntity(connect.Id, "IncomingSyncId", oldConnect.IncomingSyncId, null));
                        }
                        else
                        {
                            LogUnknownSyncMarkerError(connect.Id, syncId);
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("direction", direction, null);
                }

                // Runs for a matching and a mismatching id alike, so the last sync time moves on
                // every call that gets past the switch.
                _connectManager.UpdateLastSyncTime(connect.Id);
            }
            finally
            {
                _lorbevelRequestContext.EntityCode = originalEntityCode;
                _lorbevelRequestContext.ProjId = originalProjectId;
            }
        
            SendSyncUpdatedNotification(connect);
        }

        /// <summary>
        /// Finds every project whose DeptId equals the department of the connect's integration and
        /// sends them one update notification for this connection; connect.Integration must not be
        /// null here.
        /// </summary>
        private void SendSyncUpdatedNotification(Connect connect)
        {
            var deptId = connect.Integration.DeptId;
            var projectIds = _projectManager.GetCollection(p => p.DeptId == deptId).Select(p => p.Id).ToList();
            _notificationSender.SendNotificationForProjects(projectIds, ZALNETIA.Common.Constants.EntityCode.ConnectorConnection.ToString(), connect.Id, "Update", connect.Id, Guid.Empty, true);
        }

        /// <summary>
        /// A mismatched end marker is not an error for the caller: it is written to the log at
        /// warning level and the calling method carries on.
        /// </summary>
        private void LogUnknownSyncMarkerError(Guid connectId, Guid syncId)
        {
            _logger.Warn(string.Format("Received synchronization end marker for unknown synchronization '{0}'. Connection Id value: {1}", syncId, connectId));
        }
    }
}
