/*
 * Handles Jira webhook requests with a move event, where an issue has changed project or issue
 * type and may leave one connect and enter another. HanldeItemChangedRequest reads the old and new
 * project, type and key from the request. It then finds the active connects on each side that take
 * changes from Jira, and works out whether the connect that received the request matches the new
 * side, the old side, or neither. Depending on which sides have a connect, it repoints the
 * existing integration link and its child links, or creates the issue through initial
 * synchronization. It can also rewrite the request in place into an Update, Add or
 * DeleteWithChildren event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using evsaRio.Jira.Contracts;
using evsaRio.WebHooks.DTO;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using ConnectDirectionEnum = ZALNETIA.Common.Domain.Connector.Constants.ConnectDirectionEnum;

namespace evsaRio
{
    /// <summary>
    /// Handler for move operations
    /// </summary>
    public class MoveOperationHandler : IMoveOperationHandler
    {
        /// <summary>
        /// Loads a connect by Id, or a set of connects by a predicate over their external project
        /// and issue type.
        /// </summary>
        private readonly IConnectManager _connectManager;
        private readonly IIntegrationManager _integrationManager;
        /// <summary>
        /// Stores the links between internal entities and Jira keys; a move repoints them from the
        /// old connect to the new one.
        /// </summary>
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly INotesManager _notesManager;
        private readonly IAttachmentManager _attachmentManager;
        /// <summary>
        /// Creates the internal entity for a moved issue that has no link yet.
        /// </summary>
        private readonly IJiraInitialConnectSynchronizer _jiraInitialConnectSynchronizer;
        /// <summary>
        /// Builds a Jira data provider for a connect, used to fetch the moved issue under its new
        /// key.
        /// </summary>
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectLogger _conLogger;
        /// <summary>
        /// _conLogger writes connect-level messages under a fixed name, while _logger carries
        /// diagnostics such as the chosen request target and missing integrations.
        /// </summary>
        private readonly ILogger _logger;

        public MoveOperationHandler(
            IConnectManager connectManager,
            IIntegrationManager integrationManager,
            IIntegrationLinkManager integrationLinkManager,
            INotesManager notesManager,
            IAttachmentManager attachmentManager,
            IJiraInitialConnectSynchronizer jiraInitialConnectSynchronizer,
            IJiraDataProviderFactory jiraDataProviderFactory,
            IScopeSupportProvider scopeSupportProvider,
            IConnectLogManager logManager)
        {
            _connectManager = connectManager;
            _integrationManager = integrationManager;
            _integrationLinkManager = integrationLinkManager;
            _notesManager = notesManager;
            _attachmentManager = attachmentManager;
            _jiraInitialConnectSynchronizer = jiraInitialConnectSynchronizer;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _scopeSupportProvider = scopeSupportProvider;
            _conLogger = logManager.GetConnectLogger();
            _conLogger.Name = "MoveOperationHandlerDbLogger";
            _logger = logManager.GetLogger("MoveOperationHandler");
        }

        /// <summary>
        /// Processing web hook requests for Update event
        /// </summary>
        /// <param name="request">Web hook request</param>
        /// <returns>True if the issue has been moved</returns>
        public bool HanldeItemChangedRequest(ItemChangedRequest request)
        {
            // Only move events are handled, compared without regard to case; any other event
            // returns false and leaves the request untouched.
            if (request.EventType.ToLower() != "move")
            {
                return false;
            }
            // Input data
            var oldProject = request.ChangedFields["oldproject"];// Old project key
            var newProject = request.ChangedFields["newproject"];// new project key
            var oldIssueType = request.ChangedFields["oldissuetype"];// Old issue type ID
            var newIssueType = request.ChangedFields["newissuetype"];// New issue type ID
            var oldIssueKey = request.ChangedFields["oldissuekey"];// The old issue key
            var newIssueKey = request.ChangedFields["newissuekey"];// New issue key

            // ConnectId must be a valid Guid string; Guid.Parse throws a FormatException
            // otherwise.
            var requestConnectId = Guid.Parse(request.ConnectId);
            var requestConnect = _connectManager.Get(requestConnectId);
            // Says whether the connect that received this webhook describes the issue's new
            // location, its old one, or neither.
            var requestTarget = GetRequestTarget(requestConnect, newProject, newIssueType, oldProject, oldIssueType);
            // Both arrays hold only active connects with an active integration whose direction is
            // not QacToJira.
            GetSuitableConnects(oldProject, oldIssueType, newProject, newIssueType, out var oldConnects, out var newConnects);

            // No connect selection algorithm is implemented. If more than one connection is found, we use the first connection.
            var oldConnect = oldConnects.FirstOrDefault();
            var newConnect = newConnects.FirstOrDefault();

            // Several matches are only logged; the first match is still used.
            if (newConnects.Length > 1)
            {
                var foundConnectIds = string.Join(", ", newConnects.Select(c => c.Id.ToString()));
                    _conLogger.Warn("Available connections: '{0}'. The connection with the ID '{1}' will be used.",
                    foundConnectIds, newConnect?.Id);
            }

            if (oldConnects.Length > 1)
            {
                var foundConnectIds = string.Join(", ", oldConnects.Select(c => c.Id.ToString()));
                _conLogger.Warn("Available connections: '{0}'. The connection '{1}' will be used.",
                    foundConnectIds, oldConnect?.Id);
            }

            // When both sides are synchronized with the same internal project and entity code, the
            // issue remains the same internal item and only its link moves. Otherwise the webhook
            // from the new-side connect adds the issue and the one from the old-side connect turns
            // the request into a delete.
            if (oldConnect != null && newConnect != null)
            {
                if (oldConnect.ProjectId == newConnect.ProjectId && oldConnect.InternalEntityCode == newConnect.InternalEntityCode)
                {
                    return ProcessMoving(request, requestTarget, newConnects, requestConnectId, oldConnect,
                        oldIssueKey, newIssueKey, oldProject, newProject, oldIssueType, newIssueType);
                }
                // Synchronization by only one connection
                if (requestTarget == RequestTarget.NewConnect)
                    return ConvertMoveToAdd(request, newConnects, requestConnectId, newIssueKey);
                if (requestTarget == RequestTarget.OldConnect)
                    return ConvertMoveToDelete(request, newProject, newIssueType, newIssueKey);
                // A request from a connect that matches neither side changes nothing.
                return false;
            }
            // Only the new side is synchronized: the new-side connect creates the issue, and a
            // request from any other connect returns true without changes.
            if (newConnect != null)
                return requestTarget != RequestTarget.NewConnect || ConvertMoveToAdd(request, newConnects, requestConnectId, newIssueKey);
            // Only the old side is synchronized: the old-side connect turns the request into a
            // delete, and any other connect returns true without changes.
            if (oldConnect != null)
                return requestTarget != RequestTarget.OldConnect || ConvertMoveToDelete(request, newProject, newIssueType, newIssueKey);
            // Neither side has a suitable connect, so the request is left unchanged.
            _conLogger.Info("Not enough information to move the issue. Issue key: {0}, ConnectId: {1}.", request.JiraKey, request.ConnectId);
            return false;
        }

        /// <summary>
        /// Returns true without changes for a request from any connect other than the new-side one,
        /// so only the new side's webhook moves the link.
        /// </summary>
        private bool ProcessMoving(ItemChangedRequest request, RequestTarget requestTarget,
            Connect[] newConnects, Guid requestConnectId, Connect oldConnect, string oldIssueKey,
            string newIssueKey, string oldProject, string newProject, string oldIssueType, string newIssueType)
        {
            if (requestTarget == RequestTarget.NewConnect)
            {
                // All conditions have been met for moving the issue
                var newConnect = newConnects.First(c => c.Id == requestConnectId);
                // The link is looked up by the old connect and the old issue key, because the Jira
                // key changes along with the project.
                var existingIntegrationLink = _integrationLinkManager
                    .SearchIntegrationLinkByExternalId(oldConnect.Id, oldIssueKey, null);
                if (existingIntegrationLink != null)
                {
                    // Setting a new Connect, ExternalId in a link
                    existingIntegrationLink.ConnectId = newConnect.Id;
                    // ForeignId now holds the new key, so later webhooks carrying that key find
                    // this link under the new connect.
                    existingIntegrationLink.ForeignId = newIssueKey;
                    existingIntegrationLink.LastSyncTime = DateTimeOffset.Now;
                    _integrationLinkManager.Update(existingIntegrationLink);
                    _conLogger.Info("The issue has been moved. Key: '{0}'=>'{1}', Project: '{2}'=>'{3}', IssueType: '{4}'=>'{5}'.", oldIssueKey, newIssueKey, oldProject, newProject, oldIssueType, newIssueType);
                    // Data synchronization through webhooks will be performed
                    // Extra work after moving:
                    // Moving child entities integration links from the oldConnect to the newConnect
                    var parentEntityInternalId = existingIntegrationLink.InternalId;
                    // Passed as text because notes and attachments are matched on their parent's
                    // entity code as a string.
                    var entityCode = newConnect.EntityCode.ToString();
                    MoveIntegrationLinksToChildren(parentEntityInternalId, entityCode, oldConnect.Id, newConnect.Id);
                    // Rewriting the event to Update and returning false leaves the request to be
                    // handled as a change to the already-linked issue.
                    request.EventType = "Update";
                    request.ChangedFields.ToList();
                    return false;
                }
                // With no link under the old connect, the issue is created under the new connect
                // instead.
                _conLogger.Warn("The moved issue '{0}' has not been synchronized though it had to be synchronized. A new issue will be created.", request.JiraKey);
                AddIssue(request, newConnect, newIssueKey);
                return true;
            }
            return true;
        }

        private bool ConvertMoveToDelete(ItemChangedRequest request, string newProject, string newIssueType, string newIssueKey)
        {
            _conLogger.Trace("The issue '{0}' has been changed to '{1}' in the Jira project '{2}'. Issue type: '{3}'. The project '{2}' has not been synchronized. The issue will be deleted.", request.JiraKey, newIssueKey, newProject, newIssueType);
            // ChangedFields is emptied, so no field values travel with the DeleteWithChildren
            // event; returning false leaves the rewritten request to the caller.
            request.EventType = "DeleteWithChildren";
            if (request.ChangedFields.ContainsKey("Attachments"))
            {
                request.ChangedFields.Remove("Attachments");
            }
            request.ChangedFields.Clear();
            return false;
        }

        private bool ConvertMoveToAdd(ItemChangedRequest request, Connect[] newConnects, Guid requestConnectId, string newIssueKey)
        {
            _conLogger.Trace("The moved issue '{0}' has not been synchronized. A new issue will be created.", request.JiraKey);
            // Same precondition as in ProcessMoving: the request's connect must be among
            // newConnects for First to succeed.
            var newConnect = newConnects.First(c => c.Id == requestConnectId);
            AddIssue(request, newConnect, newIssueKey);
            return true;
        }

        private RequestTarget GetRequestTarget(Connect requestConnect, string newProject, string newIssueType, string oldProject, string oldIssueType)
        {
            var result = RequestTarget.None;
            // The new location is tested first, so a connect matching both counts as NewConnect.
            // Example: a connect on project P and type 10 that receives a move from P/10 to Q/10
            // is OldConnect.
            if(requestConnect.ExternalProject == newProject && requestConnect.ExternalIssueType == newIssueType)
            {
                result = RequestTarget.NewConnect;
            }
            else if(requestConnect.ExternalProject == oldProject && requestConnect.ExternalIssueType == oldIssueType)
            {
                result = RequestTarget.OldConnect;
            }
            _logger.Debug("RequestTarget: '{0}'", result.ToString());
            return result;
        }

        private void GetSuitableConnects(string oldProject, string oldIssueType, string newProject, string newIssueType, out Connect[] oldConnects, out Connect[] newConnects)
        {
            // Loading connections with old value of fields
            oldConnects = _connectManager
                .GetCollection(c => c.ExternalProject == oldProject && c.ExternalIssueType == oldIssueType)
                .Where(c => c.IsActive && c.Integration.IsActive).ToArray();
            // Connections that take changes from Jira
            oldConnects = oldConnects.Where(c => c.ConnectDirection != ConnectDirectionEnum.QacToJira).ToArray();

            // Loading compounds having the new value of fields
            newConnects = _connectManager
                .GetCollection(c => c.ExternalProject == newProject && c.ExternalIssueType == newIssueType)
                .Where(c => c.IsActive && c.Integration.IsActive).ToArray();
            // Connections that take changes from Jira
            newConnects = newConnects.Where(c => c.ConnectDirection != ConnectDirectionEnum.QacToJira).ToArray();

            // After the integrations are loaded, connects whose integration is missing or inactive
            // are dropped again.
            FillIntegrations(oldConnects, newConnects);
            oldConnects = oldConnects.Where(c=>c.Integration != null && c.Integration.IsActive).ToArray();
            newConnects = newConnects.Where(c => c.Integration != null && c.Integration.IsActive).ToArray();
        }
        
        /// <summary>
        /// Repoints the links of the moved item's notes and attachments from the old connect to the
        /// new one. Children without a link are only logged and remain unlinked, and their
        /// ForeignId is not changed.
        /// </summary>
        private void MoveIntegrationLinksToChildren(int parentEntityInternalId, string entityCode, Guid oldConnectId, Guid newConnectId)
        {
            // Moving comments
            var notes = _notesManager.GetCollection(note => note.FKId == parentEntityInternalId && note.EntityCode == entityCode);
            foreach (var note in notes)
            {
                // Each child link is found by the old connect, the child's internal Id and the
                // entity name of its type.
                var existingIntegrationLink = _integrationLinkManager
                    .SearchIntegrationLinkByInternalId(oldConnectId, note.Id, EntityExtension.GetEntityName<Note>());
                if (existingIntegrationLink != null)
                {
                    existingIntegrationLink.ConnectId = newConnectId;
                    _integrationLinkManager.Update(existingIntegrationLink);
                }
                else
                {
                    _conLogger.Warn("No link to a QAComplete note with the ID {0}. Parent item ID: {1}, ConnectId: {2}.", note.Id, parentEntityInternalId, oldConnectId);
                }
            }
            // Moving attachments
            var attachments = _attachmentManager.GetCollection(attachment => attachment.FKId == parentEntityInternalId && attachment.EntityCode == entityCode);
            foreach (var attachment in attachments)
            {
                var existingIntegrationLink = _integrationLinkManager
                    .SearchIntegrationLinkByInternalId(oldConnectId, attachment.Id, EntityExtension.GetEntityName<FileAttachment>());
                if (existingIntegrationLink != null)
                {
                    existingIntegrationLink.ConnectId = newConnectId;
                    _integrationLinkManager.Update(existingIntegrationLink);
                }
                else
                {
                    _conLogger.Warn("No link to a QAComplete attachment with the ID {0}. Parent item ID: {1}, ConnectId: {2}.", attachment.Id, parentEntityInternalId, oldConnectId);
                }
            }
        }
        
        private void AddIssue(ItemChangedRequest request, Connect newConnect, string newIssueKey)
        {
            // The event is set to Add before the issue is fetched and synchronized here.
            request.EventType = "Add";
            var newJiraDataProvider = _jiraDataProviderFactory.CreateProvider(newConnect);
            // The issue is fetched through the new connect's provider using its new key, since the
            // old key belongs to the old project.
            var jiraIssue = newJiraDataProvider.GetIssue(newIssueKey);
            // A scoped connect logger is named and tagged with the new connect's Id before
            // synchronization runs.
            var newConnectLogger = _scopeSupportProvider.GetInstance<IConnectLogger>();
            newConnectLogger.Name = "MoveOperationHandler";
            newConnectLogger.ConnectId = newConnect.Id;
            // Runs initial synchronization for this single issue, with Guid.Empty and no
            // cancellation token.
            _jiraInitialConnectSynchronizer.SynchronizeIssue(newConnect, jiraIssue, null, newJiraDataProvider, Guid.Empty, CancellationToken.None);
        }

        /// <summary>
        /// Sets Integration on each connect in either array whose integration exists, loading each
        /// integration once and reusing it for connects that share an IntegrationId. A missing
        /// integration is logged, the connect's Integration is left as it was, and that Id is
        /// checked again for every connect that uses it.
        /// </summary>
        private void FillIntegrations(Connect[] oldConnects, Connect[] newConnects)
        {
            var foundIntegrations = new Dictionary<Guid, Integration>();
            foreach (var connect in oldConnects.Union(newConnects))
            {
                if (!foundIntegrations.ContainsKey(connect.IntegrationId))
                {
                    if (!_integrationManager.IsExist(connect.IntegrationId, null))
                    {
                        _logger.Error("External Instance '{0}' for the connection with Id='{1}' not found.", connect.IntegrationId, connect.Id);
                        continue;
                    }
                    foundIntegrations.Add(connect.IntegrationId, _integrationManager.Get(connect.IntegrationId));
                }
                connect.Integration = foundIntegrations[connect.IntegrationId];
            }
        }

        /// <summary>
        /// Target of the request (obsolete or new connection)
        /// </summary>
        private enum RequestTarget
        {
            /// <summary>
            /// Uninitialized value
            /// </summary>
            None,
            /// <summary>
            /// For an old connection
            /// </summary>
            OldConnect,
            /// <summary>
            /// For a new connection
            /// </summary>
            NewConnect
        }
    }
}
