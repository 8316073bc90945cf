/*
 * Pushes one change event, described by a ProcessingInfo, to Jira and records the pairing of
 * internal and Jira items as integration links. ApplyChanges builds a provider for the Connect and
 * routes by EntityCode: attachments and notes go to child handlers that first require the parent
 * item's link, and every other code goes to ApplyEntityChanges. Each handler looks up the existing
 * link, branches on the EventType strings "Add", "Update" and "Delete", calls the provider, checks
 * the returned object with CheckOperationResult, and then adds, updates or removes the link. The
 * out integrationLinkId reports the link touched, or Guid.Empty when no link was produced.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Common.Utils;
using evsaRio.Contracts;
using evsaRio.Contracts.DataProviderAdapters;
using evsaRio.Jira.Contracts;
using evsaRio.Models;
using evsaRio.Models.Jira;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace evsaRio.DataProviderAdapters
{
    /// <summary>
    /// Holds only injected services and keeps no per-call state, so each call works from its
    /// arguments and the managers alone.
    /// </summary>
    public class JiraDataProviderAdapter : IJiraDataProviderAdapter
    {

        #region fields and constructor

        /// <summary>
        /// Named logger for trace output, separate from the connect logger fetched inside each
        /// method, whose calls take an integration link ID so entries attach to that link.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Builds a fresh IJiraDataProvider for the Connect at the start of every ApplyChanges
        /// call.
        /// </summary>
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        /// <summary>
        /// Resolves IAttachmentSynchronizer at call time inside AddAttachment rather than through
        /// the constructor.
        /// </summary>
        private readonly IScopeSupportProvider _scopeSupportProvider;

        /// <summary>
        /// Store of links pairing an InternalId with a ForeignId per connect; ForeignId holds the
        /// issue key for issue-level items and the numeric attachment or comment ID as a string for
        /// child items.
        /// </summary>
        private readonly IIntegrationLinkManager _integrationLinkManager;
        /// <summary>
        /// Loads and saves internal items by type and int ID; used after an issue is added to write
        /// the new issue key into the item's IntegrationKeys.
        /// </summary>
        private readonly IUntypedGetManager<int> _untypedGetManager;

        private readonly IConnectLogManager _logManager;

        /// <summary>
        /// Detaches stored DB log entries from a link; called just before that link is removed.
        /// </summary>
        private readonly IConnectDbLogManager _connectDbLogManager;

        public JiraDataProviderAdapter(IJiraDataProviderFactory jiraDataProviderFactory,
            IScopeSupportProvider scopeSupportProvider,

            IIntegrationLinkManager integrationLinkManager,
            IUntypedGetManager<int> untypedGetManager,

            IConnectDbLogManager connectDbLogManager,

            IConnectLogManager logManager)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _scopeSupportProvider = scopeSupportProvider;

            _integrationLinkManager = integrationLinkManager;
            _untypedGetManager = untypedGetManager;

            _connectDbLogManager = connectDbLogManager;

            _logManager = logManager;
            _logger = _logManager.GetLogger("Jira Data Provider Adapter");
        }

        #endregion

        #region ApplyChangesToJira

        /// <summary>
        /// Any exception from provider creation or from a handler is logged with the entity code
        /// and Jira key and is not rethrown, so callers never see it; the out value is then
        /// whatever the handler had assigned before failing, which may be a real link ID.
        /// </summary>
        public void ApplyChanges(Connect connect, ProcessingInfo processingInfo, out Guid integrationLinkId, CancellationToken cancellationToken)
        {
            var connectLogger = _logManager.GetConnectLogger();

            // Assigned before the try so the out parameter is set even when CreateProvider throws
            // and no handler runs.
            integrationLinkId = Guid.Empty;

            try
            {
                var jiraDataProvider = _jiraDataProviderFactory.CreateProvider(connect);

                // Attachments and Notes are children of an issue and need the parent's link; every
                // other entity code is handled as an issue-level item.
                switch (processingInfo.EntityCode)
                {
                    case EntityCode.Attachments:
                        ApplyEntityChildAttachmentChanges(connect, processingInfo, jiraDataProvider, out integrationLinkId);
                        break;
                    case EntityCode.Notes:
                        ApplyEntityChildNoteChanges(connect, processingInfo, jiraDataProvider, out integrationLinkId);
                        break;
                    default:
                        ApplyEntityChanges(connect, processingInfo, jiraDataProvider, out integrationLinkId);
                        break;
                }
            }
            catch (Exception e)
            {
                // The inner exception message, when present, is appended after a space so provider
                // errors wrapped by another exception still show their cause.
                connectLogger.Error(e, "An error occurred when converting the QAComplete item {0} with the Jira key '{1}' to a Jira issue. Error: '{2}'.",
                    processingInfo.EntityCode, processingInfo.JiraKey, e.Message + (e.InnerException == null ? "" : " " + e.InnerException.Message));
            }
        }

        /// <summary>
        /// Syncs one attachment of an already linked parent. The parent link is searched with a
        /// null sub-entity code and the attachment's own link with the FileAttachment entity name,
        /// so links for both kinds of ID are kept apart by SubEntityCode. It throws when the parent
        /// link is missing, when Update or Delete find no link or a non-numeric ForeignId, and for
        /// an unknown event type; those exceptions reach the catch in ApplyChanges.
        /// </summary>
        private void ApplyEntityChildAttachmentChanges(Connect connect, ProcessingInfo processingInfo,
            IJiraDataProvider providerForConnect, out Guid integrationLinkId)
        {
            var connectLogger = _logManager.GetConnectLogger();
            var parentEntityIntegrationLink =
                _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, processingInfo.ParentEntityId, null);
            // Default result, kept when an Add is skipped as a duplicate.
            integrationLinkId = Guid.Empty;
            if (parentEntityIntegrationLink != null)
            {
                var integrationLink =
                    _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, processingInfo.EntityId,
                        EntityExtension.GetEntityName<FileAttachment>());

                switch (processingInfo.EventType)
                {
                    // A repeated Add for a linked attachment only logs a warning and returns
                    // Guid.Empty, so no second copy is uploaded; otherwise the switch falls
                    // through to the shared add path after it.
                    case "Add":
                        if (integrationLink != null)
                        {
                            connectLogger.Warn(integrationLink.Id, "The item already exists. Item parameters: Id='{0}', SubEntityCode='{1}'",
                                string.Format("{0}/{1}", processingInfo.ParentEntityId, processingInfo.EntityId), processingInfo.EntityCode);
                            return;
                        }
                        break;
                    // An attachment update is done as delete-then-add: the old attachment is
                    // removed by its numeric ID, then AddAttachment uploads the file again and
                    // repoints the existing link at the new attachment ID.
                    case "Update":
                    {
                        if (integrationLink != null)
                        {
                            // ForeignId must parse as an int, e.g. "101" gives 101; a value such
                            // as "ABC-1" leads to the conversion exception further down.
                            if (int.TryParse(integrationLink.ForeignId, out var attachmentId))
                            {
                                var deletedAttachment = DeleteAttachment(providerForConnect, parentEntityIntegrationLink.ForeignId, attachmentId);

                                // The provider must return the deleted attachment with the same
                                // ID; a null or a different ID skips the re-add and ends in the
                                // "Unable to delete" exception, leaving the link unchanged.
                                if (deletedAttachment != null && deletedAttachment.Id == attachmentId)
                                {
                                    // LastSyncTime is saved before the upload; AddAttachment then
                                    // saves the link again with the new ForeignId.
                                    integrationLink.LastSyncTime = DateTimeOffset.Now;
                                    _integrationLinkManager.Update(integrationLink);

                                    // integrationLink is passed in, so AddAttachment updates this
                                    // link instead of creating a new one.
                                    AddAttachment(connect, processingInfo, parentEntityIntegrationLink, integrationLink, out integrationLinkId);

                                    connectLogger.Info(integrationLink.Id,
                                        "An attachment update with the ID {0} has been sent to a Jira issue.", processingInfo.EntityId);
                                    // The parent's log entry names the file through the "filename"
                                    // entry of ChangedFields rather than the attachment ID.
                                    connectLogger.Info(parentEntityIntegrationLink.Id,
                                        "An update for the attachment {0} has been sent to a Jira issue.", processingInfo.ChangedFields["filename"]);
                                    return;
                                }

                                throw new Exception(
                                    $"Unable to delete {EntityExtension.GetEntityName<FileAttachment>()}. ForeignId: '{integrationLink.ForeignId}'");
                            }

                            throw new Exception($"Could not convert ForeignId value '{integrationLink.ForeignId}' to int.");
                        }

                        throw new Exception(
                            $"Integration link for ConnectId='{connect.Id}', EntityId='{processingInfo.EntityId}' and SubEntityCode='{EntityExtension.GetEntityName<FileAttachment>()}' not found.");
                    }
                    // Delete removes the attachment on the issue, then detaches DB logs from the
                    // attachment's link before removing the link; integrationLinkId then carries
                    // the ID of the link just removed.
                    case "Delete":
                    {
                        if (integrationLink != null)
                        {
                            if (int.TryParse(integrationLink.ForeignId, out var attachmentId))
                            {
                                var deletedAttachment = DeleteAttachment(providerForConnect,
                                    parentEntityIntegrationLink.ForeignId, attachmentId);
                                if (!CheckOperationResult(deletedAttachment,
                                    string.Format("IssueKey='{0}' and AttachmentId={1}", deletedAttachment.IssueKey, deletedAttachment.Id), processingInfo.EventType,
                                    processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                                    throw new Exception($"Could not delete '{EntityExtension.GetEntityName<FileAttachment>()}' with ForeignId '{integrationLink.ForeignId}'");

                                connectLogger.Info(integrationLink.Id, "An attachment with the ID {0} has been deleted from a Jira issue.",
                                    processingInfo.EntityId);
                                connectLogger.Info(parentEntityIntegrationLink.Id, "The attached file '{0}' has been deleted from a Jira issue.",
                                    processingInfo.EntityId);
                                
                                // Logs are detached while the link still exists, and only
                                // afterwards is the link removed.
                                UnlinkDbLogsFromIntegrationLink(integrationLink.Id);

                                _integrationLinkManager.Remove(integrationLink.Id);

                                // The removed link's ID is still returned so the caller can tell
                                // which link the event concerned.
                                integrationLinkId = integrationLink.Id;
                                return;
                            }

                            throw new Exception($"Could not convert ForeignId value '{integrationLink.ForeignId}' to int");
                        }

                        throw new Exception(
                            $"Integration link for ConnectId='{connect.Id}', EntityId='{processingInfo.EntityId}' and SubEntityCode='{EntityExtension.GetEntityName<FileAttachment>()}' not found");
                    }
                    // Any EventType other than the three exact, case-sensitive strings is
                    // rejected.
                    default:
                        throw new ArgumentException($"Event type '{processingInfo.EventType}' is not supported");
                }

                // Only an "Add" with no existing attachment link reaches here, so integrationLink
                // is null and AddAttachment creates a new link.
                AddAttachment(connect, processingInfo, parentEntityIntegrationLink, integrationLink, out integrationLinkId);

                connectLogger.Info(parentEntityIntegrationLink.Id, "An attachment with the ID {0} has been added to a Jira issue.",
                    processingInfo.ChangedFields["filename"]);
                return;
            }

            // A child change arriving before its parent item has been linked cannot be placed on
            // any issue, so it fails here.
            throw new Exception(string.Format("Parent IntegrationLink (with InternalId={0}) for {1} was not found. ConnectId = '{2}'",
                processingInfo.ParentEntityId, processingInfo.EntityCode, connect.Id));
        }

        /// <summary>
        /// Thin wrapper so every removal path detaches logs in the same way.
        /// </summary>
        private void UnlinkDbLogsFromIntegrationLink(Guid localIntegrationLinkId)
        {
            _connectDbLogManager.UnlinkDbLogsFromIntegrationLink(localIntegrationLinkId);
        }

        /// <summary>
        /// Deletes by attachment ID; on any failure it lists the attachments of the issue jiraKey
        /// to tell a missing attachment from another error. When it is absent a not-found exception
        /// replaces the original; when it is still present the original exception is rethrown with
        /// "throw;", keeping its stack trace.
        /// </summary>
        private Attachment DeleteAttachment(IJiraDataProvider providerForConnect,
            string jiraKey, int attachmentId)
        {
            try
            {
                return providerForConnect.DeleteAttachment(attachmentId);
            }
            catch (Exception)
            {
                _logger.Trace("Check if the required attachment (with JiraKey = '{0}' and Id='{1}') exists.", jiraKey, attachmentId);

                // jiraKey is the parent link's ForeignId, i.e. the issue that should hold the
                // attachment; a matching Id means the attachment still exists and the delete
                // failed for some other reason.
                var foundAttachment =
                    providerForConnect.GetAttachments(jiraKey).FirstOrDefault(a => a.Id == attachmentId);
                if (foundAttachment == null)
                    throw new Exception($"Attachment with JiraKey = '{jiraKey}' and Id='{attachmentId}' not found");
                throw;
            }
        }

        /// <summary>
        /// Copies the file through IAttachmentSynchronizer onto the parent issue given by the
        /// parent link's ForeignId, then either creates a link (integrationLink null) or repoints
        /// the given link at the new attachment ID. Reads "authorEmail" and "filename" from
        /// ChangedFields. integrationLinkId becomes the new or existing link ID on success and
        /// Guid.Empty when CheckOperationResult reports failure.
        /// </summary>
        private void AddAttachment(Connect connect, ProcessingInfo processingInfo, IntegrationLink parentEntityIntegrationLink,
            IntegrationLink integrationLink, out Guid integrationLinkId)
        {
            var connectLogger = _logManager.GetConnectLogger();

            var updateAuthorEmail = processingInfo.ChangedFields["authorEmail"].ToString();
            var fileName = processingInfo.ChangedFields["filename"].ToString();
            Attachment attachment = null;

            // The synchronizer is resolved from the scope provider on each call and is passed the
            // internal EntityId.
            attachment = _scopeSupportProvider.GetInstance<IAttachmentSynchronizer>()
                .CopyFromQACToJira(connect, parentEntityIntegrationLink.ForeignId, updateAuthorEmail, fileName, processingInfo.EntityId);

            if (CheckOperationResult(attachment,
                string.Format("IssueKey='{0}' and AttachmentId='{1}'", attachment.IssueKey, attachment.Id), processingInfo.EventType,
                processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
            {
                if (integrationLink == null)
                {
                    // The Guid is created here so the same ID is stored in the link, logged and
                    // returned through the out parameter.
                    var lId = Guid.NewGuid();
                    _integrationLinkManager.AddOrUpdate(connect.Id, new IntegrationLink
                    {
                        Id = lId, ConnectId = connect.Id,
                        InternalId = processingInfo.EntityId,
                        ForeignId = attachment.Id.ToString(), SubEntityCode = EntityExtension.GetEntityName<FileAttachment>(),
                        LastSyncTime = DateTimeOffset.Now
                    });

                    integrationLinkId = lId;

                    connectLogger.Info(integrationLinkId, "An attachment with the ID {0} has been added to a Jira issue.", attachment.Id);
                }
                else
                {
                    // Repoints the link to the re-uploaded attachment, e.g. ForeignId "101"
                    // becomes "205" when the new upload gets ID 205; the link's own Id stays the
                    // same.
                    integrationLink.ForeignId = attachment.Id.ToString();
                    _integrationLinkManager.Update(integrationLink);
                    integrationLinkId = integrationLink.Id;
                }
            }
            else
            {
                // On a failed check no link is created or changed, and the caller receives
                // Guid.Empty.
                integrationLinkId = Guid.Empty;
            }
        }

        /// <summary>
        /// Same flow as the attachment handler but for comments: Update edits the comment in place
        /// through UpdateComment instead of deleting and re-adding, and Add posts a new comment.
        /// Reads "updateAuthorEmail" and "body" from ChangedFields for both Add and Update.
        /// </summary>
        private void ApplyEntityChildNoteChanges(Connect connect, ProcessingInfo processingInfo,
            IJiraDataProvider providerForConnect, out Guid integrationLinkId)
        {
            var connectLogger = _logManager.GetConnectLogger();
            var parentEntityIntegrationLink =
                _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, processingInfo.ParentEntityId, null);
            integrationLinkId = Guid.Empty;
            if (parentEntityIntegrationLink != null)
            {
                var integrationLink =
                    _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, processingInfo.EntityId,
                        EntityExtension.GetEntityName<Note>());

                switch (processingInfo.EventType)
                {
                    case "Add":
                        // A repeated Add for a linked note is skipped with a warning and returns
                        // Guid.Empty.
                        if (integrationLink != null)
                        {
                            connectLogger.Warn(integrationLink.Id, "The item already exists. Item parameters: Id='{0}', SubEntityCode='{1}'",
                                string.Format("{0}/{1}", processingInfo.ParentEntityId, processingInfo.EntityId), processingInfo.EntityCode);
                            return;
                        }
                        break;
                    case "Update":
                    {
                        if (integrationLink != null)
                        {
                            // The comment's link stores its numeric ID as text; a non-numeric
                            // ForeignId leads to the conversion exception below.
                            if (int.TryParse(integrationLink.ForeignId, out var commentId))
                            {
                                var updateAuthorEmail = processingInfo.ChangedFields["updateAuthorEmail"].ToString();
                                var body = processingInfo.ChangedFields["body"].ToString();
                                var comment = providerForConnect.UpdateComment(parentEntityIntegrationLink.ForeignId, commentId, updateAuthorEmail, body);

                                // When the check fails the link is left without a new
                                // LastSyncTime, yet the link's ID is still returned below.
                                if (CheckOperationResult(comment,
                                    string.Format("IssueKey='{0}' and CommentId={1}", comment.IssueKey, comment.Id), processingInfo.EventType,
                                    processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                                {
                                    integrationLink.LastSyncTime = DateTimeOffset.Now;
                                    _integrationLinkManager.Update(integrationLink);

                                    connectLogger.Info(integrationLink.Id, "The comment {0} has been updated.", comment.Id);
                                    connectLogger.Info(parentEntityIntegrationLink.Id, "The comment {0} has been updated.", comment.Id);
                                }

                                integrationLinkId = integrationLink.Id;
                                return;
                            }

                            throw new Exception($"Could not convert ForeignId value '{integrationLink.ForeignId}' to int");
                        }

                        throw new Exception(
                            $"Integration link for ConnectId='{connect.Id}', EntityId='{processingInfo.EntityId}' and SubEntityCode='{EntityExtension.GetEntityName<Note>()}' not found");
                    }
                    case "Delete":
                    {
                        if (integrationLink != null)
                        {
                            // Delete mirrors the attachment path: remove the comment, detach DB
                            // logs, then remove the link and return its ID.
                            if (int.TryParse(integrationLink.ForeignId, out var commentId))
                            {
                                var deletedComment = providerForConnect.DeleteComment(parentEntityIntegrationLink.ForeignId,
                                    commentId);
                                // Unlike Update, a failed check on Delete throws, so the link is
                                // kept and the error reaches ApplyChanges.
                                if (!CheckOperationResult(deletedComment, string.Format("IssueKey='{0}' and CommentId={1}", deletedComment.IssueKey, deletedComment.Id), processingInfo.EventType,
                                    processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                                    throw new Exception($"Could not delete '{EntityExtension.GetEntityName<Note>()}' with ForeignId '{integrationLink.ForeignId}'");

                                connectLogger.Info(integrationLink.Id, "The comment {0} has been deleted.",
                                    deletedComment.Id);
                                connectLogger.Info(parentEntityIntegrationLink.Id, "The comment {0} has been deleted.",
                                    deletedComment.Id);

                                // Logs are detached before the link is removed, as in the
                                // attachment delete.
                                UnlinkDbLogsFromIntegrationLink(integrationLink.Id);

                                _integrationLinkManager.Remove(integrationLink.Id);

                                integrationLinkId = integrationLink.Id;
                                return;
                            }

                            throw new Exception($"Could not convert ForeignId value '{integrationLink.ForeignId}' to int");
                        }

                        throw new Exception(
                            $"Integration link for ConnectId='{connect.Id}', EntityId='{processingInfo.EntityId}' and SubEntityCode='{EntityExtension.GetEntityName<Note>()}' not found");
                    }
                    default:
                        throw new ArgumentException($"Event type '{processingInfo.EventType}' is not supported");
                }

                // Only an "Add" with no existing note link reaches here.
                var updateAuthorEmail1 = processingInfo.ChangedFields["updateAuthorEmail"].ToString();
                var body1 = processingInfo.ChangedFields["body"].ToString();
                var newComment = providerForConnect.AddComment(parentEntityIntegrationLink.ForeignId, updateAuthorEmail1, body1);

                if (CheckOperationResult(newComment,
                    string.Format("IssueKey='{0}' and CommentId={1}", newComment.IssueKey, newComment.Id), processingInfo.EventType,
                    processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                {
                    // A new link is made with the Note entity name as SubEntityCode so later
                    // Update and Delete events find it by that code.
                    var lId = Guid.NewGuid();
                    _integrationLinkManager.AddOrUpdate(connect.Id, new IntegrationLink
                    {
                        Id = lId, ConnectId = connect.Id, InternalId = processingInfo.EntityId,
                        ForeignId = newComment.Id.ToString(),
                        SubEntityCode = EntityExtension.GetEntityName<Note>(),
                        LastSyncTime = DateTimeOffset.Now
                    });

                    connectLogger.Info(lId, "A comment with the ID {0} has been added to a Jira issue.", newComment.Id);
                    connectLogger.Info(parentEntityIntegrationLink.Id, "A new comment has been added: {0}.", newComment.Id);

                    integrationLinkId = lId;
                }
                else
                {
                    // A failed check leaves no link and returns Guid.Empty.
                    integrationLinkId = Guid.Empty;
                }

                return;
            }

            // The parent item must be linked before any of its notes can be synced.
            throw new Exception(string.Format("Parent IntegrationLink (with InternalId={0}) for {1} was not found.", processingInfo.ParentEntityId, processingInfo.EntityCode));
        }

        /// <summary>
        /// Handles issue-level items; the link is searched with a null sub-entity code and its
        /// ForeignId holds the issue key. Unlike the child handlers, a missing link on Update or
        /// Delete only logs a warning and returns Guid.Empty instead of throwing.
        /// </summary>
        private void ApplyEntityChanges(Connect connect, ProcessingInfo processingInfo,
            IJiraDataProvider providerForConnect, out Guid integrationLinkId)
        {
            var connectLogger = _logManager.GetConnectLogger();
            var integrationLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, processingInfo.EntityId, null);
            integrationLinkId = Guid.Empty;

            switch (processingInfo.EventType)
            {
                case "Add":
                {
                    if (integrationLink != null)
                    {
                        // A duplicate Add is skipped with a warning; the empty string fills the
                        // SubEntityCode slot of the message, since issue-level links carry none.
                        connectLogger.Warn(integrationLink.Id, "The item already exists. Item parameters: Id='{0}', SubEntityCode='{1}'",
                            processingInfo.EntityId, string.Empty);
                        return;
                    }

                    // Puts the internal entity ID into the field set sent to AddIssue under
                    // "qac_id", e.g. EntityId 17 becomes "17"; the Update path writes the same key
                    // through the indexer instead.
                    processingInfo.ChangedFields.Add("qac_id", processingInfo.EntityId.ToString());
                    var addedIssue = providerForConnect.AddIssue(processingInfo.ChangedFields);

                    // The issue key itself is checked, so a returned issue with a null key counts
                    // as a failure and no link is made.
                    if (CheckOperationResult(addedIssue,
                        addedIssue.IssueKey, processingInfo.EventType,
                        processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                    {
                        var lId = Guid.NewGuid();
                        var changedIntegrationLink = new IntegrationLink
                        {
                            Id = lId, ConnectId = connect.Id, InternalId = processingInfo.EntityId,
                            ForeignId = addedIssue.IssueKey, LastSyncTime = DateTimeOffset.Now
                        };
                        _integrationLinkManager.AddOrUpdate(connect.Id, changedIntegrationLink);
                        integrationLinkId = changedIntegrationLink.Id;

                        _logger.Trace("Issue '{0}' added.", addedIssue.IssueKey);
                        connectLogger.Info(integrationLinkId, "The issue '{0}' has been added and linked.", addedIssue.IssueKey);

                        // After linking, the internal item is reloaded and the new issue key is
                        // stored in its IntegrationKeys under this connect's IntegrationId, so the
                        // item itself records the Jira key. Only Defect and Requirement are
                        // written back; other entity codes skip this step.
                        var qacItem = _untypedGetManager.Get(processingInfo.EntityCode.GetEntityType(), processingInfo.EntityId);
                        switch (processingInfo.EntityCode)
                        {
                            case EntityCode.Defect:
                                var defect = qacItem as Defect;
                                // This throws after the link has already been saved and
                                // integrationLinkId set, so the link remains and ApplyChanges logs
                                // the error while the caller still gets the link ID.
                                if (defect == null)
                                    throw new Exception("Wrong entity type came from UntypedGetManager.");

                                defect.IntegrationKeys = IntegrationKeysUtils.AddOrUpdateIntegrationKeys(defect.IntegrationKeys,
                                    connect.IntegrationId, addedIssue.IssueKey);
                                _untypedGetManager.Update(defect.GetType(), defect);
                                break;
                            case EntityCode.Requirement:
                                var requirement = qacItem as Requirement;
                                if (requirement == null)
                                    throw new Exception("Wrong entity type came from UntypedGetManager.");

                                requirement.IntegrationKeys = IntegrationKeysUtils.AddOrUpdateIntegrationKeys(requirement.IntegrationKeys,
                                    connect.IntegrationId, addedIssue.IssueKey);
                                _untypedGetManager.Update(requirement.GetType(), requirement);
                                break;
                        }
                    }
                    else
                    {
                        integrationLinkId = Guid.Empty;
                    }

                    break;
                }
                case "Update":
                {
                    if (integrationLink != null)
                    {
                        // The indexer overwrites any existing "qac_id" entry so every update
                        // carries the internal ID.
                        processingInfo.ChangedFields["qac_id"] = processingInfo.EntityId.ToString();

                        var updatedIssue =
                            providerForConnect.UpdateIssue(integrationLink.ForeignId, processingInfo.ChangedFields);

                        // On a failed check the link's LastSyncTime is left as it was, but the
                        // link ID is still returned.
                        if (CheckOperationResult(updatedIssue,
                            updatedIssue.IssueKey, processingInfo.EventType,
                            processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                        {
                            connectLogger.Info(integrationLink.Id, "The Jira issue '{0}' has been updated.",
                                updatedIssue.IssueKey);

                            integrationLink.LastSyncTime = DateTimeOffset.Now;
                            _integrationLinkManager.Update(integrationLink);
                        }

                        integrationLinkId = integrationLink.Id;
                    }
                    else
                    {
                        // Update without a link does not create an issue; it is logged and
                        // ignored.
                        connectLogger.Warn("Unable to get integration data for the {0}. InternalId: {1}.", processingInfo.EntityCode.ToString(),
                            processingInfo.EntityId);
                        integrationLinkId = Guid.Empty;
                    }
                    break;
                }
                case "Delete":
                {
                    if (integrationLink != null)
                    {
                        // The issue is deleted by the key held in the link's ForeignId.
                        var deletedIssue = providerForConnect.DeleteIssue(integrationLink.ForeignId);

                        if (CheckOperationResult(deletedIssue,
                            deletedIssue.IssueKey, processingInfo.EventType,
                            processingInfo.EntityCode.ToString(), connect.ExternalIssueType))
                        {
                            connectLogger.Info(integrationLink.Id, "The issue {0} has been deleted.",
                                integrationLink.ForeignId);

                            // Logs are detached before the link is removed; both happen only when
                            // the delete check succeeds.
                            UnlinkDbLogsFromIntegrationLink(integrationLink.Id);
                            
                            _integrationLinkManager.Remove(integrationLink.Id);
                        }

                        // Returned whether or not the delete succeeded; on failure the link is
                        // kept and still refers to the issue key.
                        integrationLinkId = integrationLink.Id;
                    }
                    else
                    {
                        connectLogger.Warn("Unable to get integration data for the {0}. InternalId: {1}.", processingInfo.EntityCode.ToString(),
                            processingInfo.EntityId);
                        integrationLinkId = Guid.Empty;
                    }
                    break;
                }
                default:
                    throw new ArgumentException($"Event type '{processingInfo.EventType}' is not supported");
            }
        }

        /// <summary>
        /// Returns false and logs an error when either the returned object or its key is null;
        /// otherwise it queues a trace message on the thread pool and returns true without waiting
        /// for it. returnedJiraKey is only tested for null and written into the message, so callers
        /// pass the issue key or a formatted description of the item.
        /// </summary>
        private bool CheckOperationResult(object returnedJiraObject, object returnedJiraKey, string operation,
            string entityType, string jiraObjectType)
        {
            var connectLogger = _logManager.GetConnectLogger();
            if (returnedJiraObject == null || returnedJiraKey == null)
            {
                connectLogger.Error("The operation '{0}' for the Jira object type '{1}' (QAComplete item type: '{2}') failed and returned no information.",
                    operation, jiraObjectType, entityType);
                return false;
            }

            // Task.Run queues the trace and does not wait for it, so it may be written after log
            // entries made later by the caller.
            Task.Run(() => { _logManager.GetConnectLogger().Trace("The operation '{0}' for the Jira object type '{1}' (QAComplete item type: '{2}') succeeded and returned an object with the Jira key '{3}'.",
                operation, jiraObjectType, entityType, returnedJiraKey); } );
            return true;
        }
        #endregion
    }
}
