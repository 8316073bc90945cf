/*
 * Applies one change event from the external tracker to the local store for entity type TEntity,
 * and keeps the link table that pairs local ids with external keys up to date. ApplyChanges wraps
 * InternalApplyChanges, which fills the lorbevel request context, looks up the existing link for
 * the external key and then branches on the event type. Add creates the entity and a new link;
 * Update reloads and rewrites the linked entity; Delete and DeleteWithChildren remove the entity,
 * its links and their log associations. Notes and attachments are handled as children whose parent
 * is found through the link for JiraParentIssueKey. For top-level entities, a new local id is
 * written back to the external issue, and DeleteWithChildren clears it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Integrations;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Common.Utils;
using evsaRio.Contracts;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using evsaRio.Models;

namespace evsaRio.DataProviderAdapters
{
    /// <summary>
    /// Generic over any entity that can be created with new() and carries an int Id. Attachments
    /// and notes go through this same class when TEntity is FileAttachment or Note, which is why
    /// several branches test the runtime type.
    /// </summary>
    public class QACEntityDataProvider<TEntity> : IQACEntityDataProvider<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// Store for TEntity, used for Add, Get, Update and Remove; ApplyChanges throws when it is
        /// null.
        /// </summary>
        private readonly IManagerContract<TEntity, int> _managerContract;

        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
        private readonly IAttachmentSynchronizer _attachmentSynchronizer;
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly IConnectDbLogManager _connectDbLogManager;
        private readonly INotesManager _qacNotesManager;
        private readonly IAttachmentManager _qacAttachmentManager;
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IConnectLogManager _logManager;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        /// <summary>
        /// General logger not tied to a connect; the per-connect logger is fetched from _logManager
        /// inside each method.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Only stores the dependencies, but logManager is dereferenced here to build _logger, so
        /// it must not be null.
        /// </summary>
        public QACEntityDataProvider(IManagerContract<TEntity, int> managerContract, 
            IEntityProcessingInfoHelper entityProcessingInfoHelper,
            IAttachmentSynchronizer attachmentSynchronizer, 
            IIntegrationLinkManager integrationLinkManager, 
            IConnectDbLogManager connectDbLogManager, 
            INotesManager qacNotesManager, 
            IAttachmentManager qacAttachmentManager, 
            IJiraDataProviderFactory jiraDataProviderFactory,
            IScopeSupportProvider scopeSupportProvider,
            IConnectLogManager logManager)
        {
            _managerContract = managerContract;
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _qacNotesManager = qacNotesManager;
            _attachmentSynchronizer = attachmentSynchronizer;
            _integrationLinkManager = integrationLinkManager;
            _connectDbLogManager = connectDbLogManager;
            _qacAttachmentManager = qacAttachmentManager;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
            _logger = logManager.GetLogger("QAC Entity Data Provider Adapter");
        }

        /// <summary>
        /// Entry point for one event. Any exception from processing is logged with the entity code,
        /// the entity id and the message (plus the inner message when present) and is then
        /// swallowed, leaving integrationLinkId as Guid.Empty. Several normal paths also return
        /// Guid.Empty, such as a duplicate Add or an Update with no changed fields.
        /// </summary>
        public void ApplyChanges(Connect connect, ProcessingInfo processingInfo, out Guid integrationLinkId)
        {
            var connLogger = _logManager.GetConnectLogger("QAC Entity Data Provider Adapter", connect.Id);

            // Checked before the try, so this exception reaches the caller instead of being logged
            // and swallowed.
            if (_managerContract == null)
            {
                throw new ArgumentException("Could not get instance of ManagerContract for {0}", typeof(TEntity).Name);
            }

            try
            {
                InternalApplyChanges(connect, processingInfo, _managerContract, out integrationLinkId);
            }
            catch (Exception ex)
            {
                connLogger.Error(ex, "An error occurred when converting the '{0}' item with the ID '{1}' to a QAComplete item. Error: {2}",
                    processingInfo.EntityCode,
                    processingInfo.EntityId,
                    ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : ""));
                // The out value has to be assigned on this path, and resetting it also discards
                // any id set before the failure, such as a link stored just before the write-back
                // to the external issue threw.
                integrationLinkId = Guid.Empty;
            }
        }


        /// <summary>
        /// Runs the event without catching errors. Every branch that ends normally leaves
        /// integrationLinkId either as Guid.Empty or as the id of the link it created or updated.
        /// </summary>
        private void InternalApplyChanges(Connect connect, ProcessingInfo processingInfo,
            IManagerContract<TEntity, int> managerContract, out Guid integrationLinkId)
        {
            var connLogger = _logManager.GetConnectLogger();

            string subEntityCode = null;
            // Child kinds get the entity name of FileAttachment or Note as the sub-entity code,
            // and every other code leaves it null. The value scopes the link lookup below and is
            // stored on new links. A null value later marks the entity as top-level for the
            // write-back to the external issue.
            switch (processingInfo.EntityCode)
            {
                case EntityCode.Attachments:
                    subEntityCode = EntityExtension.GetEntityName<FileAttachment>();
                    break;
                case EntityCode.Notes:
                    subEntityCode = EntityExtension.GetEntityName<Note>();
                    break;
            }

            // inject lorbevel context
            var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
            // The context from the scope provider gets defaults before any manager call: an empty
            // roles array when none is set, FKId 0 when unset, and UserId forced to 0. The Update
            // and Delete branches overwrite FKId with a parent or own internal id, and for child
            // entities Add sets it to the parent's internal id.
            if (lorbevelRequestContext.Roles == null)
            {
                lorbevelRequestContext.Roles = new string[] {  };
            }
            if (!lorbevelRequestContext.FKId.HasValue)
            {
                lorbevelRequestContext.FKId = 0;
            }

            lorbevelRequestContext.UserId = 0;
            
            // Looked up once for all branches by connect, external key and sub-entity code. Add
            // expects no link here, while Update and Delete expect one.
            var integrationLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id, processingInfo.JiraKey, subEntityCode);
            IntegrationLink parentIntegrationLink = null;
            integrationLinkId = Guid.Empty;
           
            // Event types are matched as exact, case-sensitive strings; any other value reaches
            // the default branch and throws, which ApplyChanges then logs.
            switch (processingInfo.EventType)
            {
                case "Add":

                    // A duplicate Add is only warned about: nothing is created and
                    // integrationLinkId stays Guid.Empty.
                    if (integrationLink != null)
                    {
                        connLogger.Warn(integrationLink.Id, "The item already exists. Item parameters: Jira Key='{0}', SubEntityCode='{1}'",
                            processingInfo.JiraKey, subEntityCode);
                        break;
                    }

                    var newEntity = new TEntity();
                    // Copies the event's field values onto a blank entity first, so the
                    // type-specific values assigned below take precedence over anything the helper
                    // wrote to the same properties.
                    _entityProcessingInfoHelper.UnpackProcessingInfoToEntity(processingInfo, newEntity);

                    if (newEntity is IProjectSpecificDomainEntity)
                    {
                        ((IProjectSpecificDomainEntity)newEntity).ProjectId = processingInfo.ProjectId;
                        // A new project-specific entity gets a serialized key list with a single
                        // entry pairing the connect's IntegrationId with the external key. Only
                        // Defect and Requirement store it, and Requirement is also marked active.
                        var integrationKeys = IntegrationKeysUtils.SerializeIntegrationKeys(new IntegrationKeys
                        {
                            Data = new List<IntegrationKey>
                            {
                                new IntegrationKey { IntegrationId = connect.IntegrationId, Key = processingInfo.JiraKey }
                            }
                        });

                        if (newEntity is Defect)
                        {
                            var newDefect = newEntity as Defect;
                            newDefect.IntegrationKeys = integrationKeys;
                        }
                        else if (newEntity is Requirement)
                        {
                            var newRequirement = newEntity as Requirement;
                            newRequirement.IntegrationKeys = integrationKeys;
                            newRequirement.IsActive = true;
                        }
                    }

                    // Child entities need their parent's link. When it is missing, the event is
                    // dropped with a warning and integrationLinkId stays Guid.Empty.
                    if (newEntity is IEmbeddedDomainEntity)
                    {
                        parentIntegrationLink = FillEmbeddedDomainEntityValues(connect, processingInfo, managerContract, newEntity as IEmbeddedDomainEntity, connLogger);
                        if (parentIntegrationLink == null)
                        {
                            return;
                        }
                    }

                    TEntity addedEntity;
                    // Attachments go through the synchronizer, which receives both the parent and
                    // the item external keys, instead of the plain manager Add. A result that is
                    // not a TEntity becomes null and fails the check below.
                    if (processingInfo.EntityCode == EntityCode.Attachments)
                    {
                        var newAttachment = newEntity as FileAttachment;
                        if (newAttachment == null)
                        {
                            throw new Exception(string.Format("Expected type '{0}' but '{1}' occurred", typeof(FileAttachment).Name, newEntity.GetType().Name));
                        }
                        addedEntity = _attachmentSynchronizer.ImportQACAttachmentFromJira(connect, processingInfo.JiraParentIssueKey, processingInfo.JiraKey, newAttachment) as TEntity;
                    }
                    else
                    {
                        addedEntity = managerContract.Add(newEntity);
                    }

                    // A new link is stored only when the add returned an entity with a non-zero
                    // Id; otherwise the failure is logged and integrationLinkId stays Guid.Empty.
                    if (CheckOperationResult(addedEntity, processingInfo.EventType, processingInfo.EntityCode, processingInfo.JiraKey))
                    {
                        var newIntegrationLinkId = Guid.NewGuid();
                        // The link pairs the new local Id with the external key and the sub-entity
                        // code, so later Update and Delete events for the same key find it through
                        // the lookup at the top.
                        _integrationLinkManager.AddOrUpdate(connect.Id, new IntegrationLink
                        {
                            Id = newIntegrationLinkId,
                            ConnectId = connect.Id,
                            InternalId = addedEntity.Id,
                            ForeignId = processingInfo.JiraKey,
                            SubEntityCode = subEntityCode,
                            LastSyncTime = DateTimeOffset.Now
                        });
                        connLogger.Info(newIntegrationLinkId, "{0} added.", EntityExtension.GetEntityName<TEntity>());
                        if (parentIntegrationLink != null)
                        {
                            connLogger.Info(parentIntegrationLink.Id, "The child item {0} is added to its parent item.", EntityExtension.GetEntityName<TEntity>());
                        }
                        integrationLinkId = newIntegrationLinkId;
                    }

                    // Only a top-level entity whose link was just created writes its new local id
                    // back to the external issue. A failure there throws out of this method after
                    // the link has already been stored.
                    if (subEntityCode == null && integrationLinkId != Guid.Empty)
                    {
                        UpdateJiraIssueQacId(connect, processingInfo, addedEntity.Id);
                    }

                    break;

                case "Update":

                    // Updates for items that were never linked are skipped with a warning instead
                    // of being created.
                    if (integrationLink == null)
                    {
                        connLogger.Warn("Unable to find the initial integration data for the item {0}. Item parameters: InternalId='{1}', ExternalId='{2}'.",
                            processingInfo.EntityCode, processingInfo.EntityId, processingInfo.JiraKey);

                        break;
                    }

                    // A link whose local entity is gone is treated as an error here, whereas
                    // Delete tolerates it.
                    var entity = managerContract.Get(integrationLink.InternalId);
                    if (entity == null)
                    {
                        throw new Exception(string.Format("Updating entity '{0}' with Id={1} not found", typeof(TEntity).Name, integrationLink.InternalId));
                    }

                    // For child entities, FKId is pointed at the parent's internal id before the
                    // update. When the parent link is missing, FKId keeps its earlier value.
                    if (entity is IEmbeddedDomainEntity)
                    {
                        parentIntegrationLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id, processingInfo.JiraParentIssueKey, null);
                        if (parentIntegrationLink != null)
                        {
                            lorbevelRequestContext.FKId = parentIntegrationLink.InternalId;
                        }
                    }

                    // The helper reports whether any field value changed. With no changes nothing
                    // is written, and integrationLinkId stays Guid.Empty because this break comes
                    // before it is set.
                    if (!_entityProcessingInfoHelper.UnpackProcessingInfoToEntity(processingInfo, entity))
                    {
                        _logger.Info("No changed field values for entity '{0}' with Id={1}", typeof(TEntity).Name, integrationLink.InternalId);
                        break;
                    }

                    // The existing serialized keys are passed to AddOrUpdateIntegrationKeys
                    // together with this connect's IntegrationId and the external key, whereas Add
                    // builds a fresh single-entry list.
                    if (entity is IProjectSpecificDomainEntity)
                    {
                        if (entity is Defect)
                        {
                            var entityDefect = entity as Defect;
                            entityDefect.IntegrationKeys = IntegrationKeysUtils.AddOrUpdateIntegrationKeys(entityDefect.IntegrationKeys, connect.IntegrationId, processingInfo.JiraKey);
                        }
                        else if (entity is Requirement)
                        {
                            var entityRequirement = entity as Requirement;
                            entityRequirement.IntegrationKeys = IntegrationKeysUtils.AddOrUpdateIntegrationKeys(entityRequirement.IntegrationKeys, connect.IntegrationId, processingInfo.JiraKey);
                        }
                    }

                    // Checked before choosing the update path, because the attachment path casts
                    // the entity to FileAttachment.
                    if (processingInfo.EntityCode == EntityCode.Attachments && !(entity is FileAttachment))
                    {
                        throw new Exception(string.Format("Expected type '{0}' but '{1}' occurred", typeof(FileAttachment).Name, entity.GetType().Name));
                    }

                    var updEntity = processingInfo.EntityCode == EntityCode.Attachments
                        ? _attachmentSynchronizer.UpdateQACAttachmentFromJira(connect, processingInfo.JiraParentIssueKey, processingInfo.JiraKey, entity as FileAttachment) as TEntity
                        : managerContract.Update(entity);

                    // Only a successful update refreshes LastSyncTime on the link; the link id is
                    // returned either way.
                    if (CheckOperationResult(updEntity, processingInfo.EventType, processingInfo.EntityCode, processingInfo.JiraKey))
                    {
                        integrationLink.LastSyncTime = DateTimeOffset.Now;
                        _integrationLinkManager.Update(integrationLink);
                        connLogger.Info(integrationLink.Id, "{0} updated.", EntityExtension.GetEntityName<TEntity>());
                    }

                    integrationLinkId = integrationLink.Id;

                    break;

                case "Delete":
                case "DeleteWithChildren":
                    // A Notes event with no direct link is treated as a comment-list sync: each
                    // local note under the parent whose external id is absent from the event's
                    // commentIds is deleted together with its link. Other entity codes without a
                    // link only produce a warning.
                    if (integrationLink == null)
                    {
                        if (processingInfo.EntityCode == EntityCode.Notes)
                        {
                            // ToArray runs the lazy search to completion before any note or link
                            // is removed, and the same array feeds both the debug message and the
                            // loop.
                            var noteLinksToRemove = GetNoteIdsToRemove(connect, processingInfo, managerContract).ToArray();
                            connLogger.Debug("The following notes will be removed: {0}.",
                                string.Join(", ", noteLinksToRemove.Select(il => il.InternalId).ToArray()));

                            // Each note is removed locally first; its log entries are then
                            // unlinked before the link itself is removed.
                            foreach (var noteLink in noteLinksToRemove)
                            {
                                managerContract.Remove(noteLink.InternalId);
                                noteLink.LastSyncTime = DateTimeOffset.Now;
                                UnlinkDbLogsFromIntegrationLink(noteLink.Id);
                                _integrationLinkManager.Remove(noteLink.Id);
                                connLogger.Info(noteLink.Id, "{0} deleted.", EntityExtension.GetEntityName<TEntity>());
                            }

                            break;
                        }

                        connLogger.Warn("Unable to find the initial integration data for the item {0}. Item parameters: ExternalId='{1}', JiraKey='{2}', SubEntityCode='{3}'.",
                            processingInfo.EntityCode, processingInfo.EntityId, processingInfo.JiraKey, subEntityCode);

                        break;
                    }

                    // Get may return null here. A null value skips the project check, because the
                    // type test fails, and is handled at the Remove step below.
                    var entityToDelete = managerContract.Get(integrationLink.InternalId);

                    // A delete for a project other than the entity's own stops the whole event,
                    // leaving the entity and its link in place.
                    if (entityToDelete is IProjectSpecificDomainEntity && ((IProjectSpecificDomainEntity)entityToDelete).ProjectId != processingInfo.ProjectId)
                    {
                        _logger.Info("Found '{0}' with Id={1} with wrong project Id {2}. '{3}' operation for project {4} will be terminated.",
                            entityToDelete.GetEntityCode(), entityToDelete.Id,
                            ((IProjectSpecificDomainEntity)entityToDelete).ProjectId,
                            processingInfo.EventType, processingInfo.ProjectId);
                        return;
                    }

                    // FKId gets the parent's internal id for child entities and the entity's own
                    // internal id otherwise, before the children and the entity are removed.
                    if (entityToDelete is IEmbeddedDomainEntity)
                    {
                        parentIntegrationLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id, processingInfo.JiraParentIssueKey, null);
                        if (parentIntegrationLink != null)
                        {
                            lorbevelRequestContext.FKId = parentIntegrationLink.InternalId;
                        }
                    }
                    else
                    {
                        lorbevelRequestContext.FKId = integrationLink.InternalId;
                    }

                    // Children are removed first, while the parent's internal id still identifies
                    // them through FKId and the entity code.
                    if (processingInfo.EventType == "DeleteWithChildren")
                    {
                        RemoveChildren(connect, processingInfo.EntityCode.ToString(), integrationLink);
                    }

                    // A missing local entity is only logged, and the link and its log associations
                    // are still removed below, so a delete for an already removed entity still
                    // clears its link.
                    if (entityToDelete != null)
                    {
                        managerContract.Remove(integrationLink.InternalId);
                    }
                    else
                    {
                        _logger.Debug("Entity {0} with Id={1} has been already deleted in QAComplete.", processingInfo.EntityCode, integrationLink.InternalId);
                    }
                    if (processingInfo.EntityCode == EntityCode.Attachments)
                    {
                        TEntity param = new TEntity();
                        _entityProcessingInfoHelper.UnpackProcessingInfoToEntity(processingInfo, param);
                    }

                    // As everywhere in this class, the log entries are unlinked before the link
                    // itself is removed.
                    UnlinkDbLogsFromIntegrationLink(integrationLink.Id);
                    _integrationLinkManager.Remove(integrationLink.Id);

                    connLogger.Info(null, "{0} deleted.", EntityExtension.GetEntityName<TEntity>());
                    // Only DeleteWithChildren clears the stored local id on the external issue; it
                    // passes null, which is sent as an empty string.
                    if (processingInfo.EventType == "DeleteWithChildren")
                    {
                        UpdateJiraIssueQacId(connect, processingInfo, null);
                    }

                    break;



                default:
                    throw new ArgumentException(string.Format("Event type '{0}' is not supported", processingInfo.EventType));
            }
        }

        /// <summary>
        /// Writes the local id into the external issue's qac_id field through a provider built for
        /// this connect, sending an empty string when qacId is null. A null error report counts as
        /// a failure, and that throw is itself caught below and rewrapped, so every failure inside
        /// the try leaves as a JiraServiceException with an inner exception. Errors from
        /// CreateProvider happen outside the try and propagate unwrapped.
        /// </summary>
        private void UpdateJiraIssueQacId(Connect connect, ProcessingInfo processingInfo, int? qacId)
        {
            var jiraProvider = _jiraDataProviderFactory.CreateProvider(connect);
            try
            {
                var errorReport = jiraProvider.UpdateIssue(processingInfo.JiraKey, new Dictionary<string, object> {{"qac_id", qacId.HasValue ? (object)qacId.Value : string.Empty}});
                if (errorReport == null)
                {
                    throw new JiraServiceException("Could not update issue to store qac_id.");
                }
            }
            catch (Exception e)
            {
                throw new JiraServiceException("Could not update issue to store qac_id.", e);
            }
        } 

        /// <summary>
        /// Deletes every local note and attachment whose FKId equals the parent's internal id and
        /// whose EntityCode equals the given code string, together with each child's link and log
        /// associations. Example: for a parent with internal id 42, all notes and attachments
        /// stored with FKId 42 and the same code string are removed. A child without a link is
        /// still removed locally and only produces a warning.
        /// </summary>
        private void RemoveChildren(Connect connect, string entityCode, IntegrationLink integrationLink)
        {
            var childrenNotesIds = GetChildNotesIds(integrationLink.InternalId, entityCode);
            foreach (var id in childrenNotesIds)
            {
                _qacNotesManager.Remove(id);
                var noteIntegrationLink =
                    _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, id,
                        EntityCode.Notes.ToString());
                if (noteIntegrationLink != null)
                {
                    UnlinkDbLogsFromIntegrationLink(noteIntegrationLink.Id);
                    _integrationLinkManager.Remove(noteIntegrationLink.Id);
                }
                else
                {
                    _logger.Warn("IntegrationLink for the QAC Note {0} was not found. ConnectId={1}.",
                        id,
                        connect.Id);
                }
            }

            var childrenAttachmentIds = GetChildAttachmentsIds(integrationLink.InternalId, entityCode);
            foreach (var id in childrenAttachmentIds)
            {
                _qacAttachmentManager.Remove(id);
                var attachmentIntegrationLink =
                    _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, id,
                        EntityCode.Attachments.ToString());
                if (attachmentIntegrationLink != null)
                {
                    UnlinkDbLogsFromIntegrationLink(attachmentIntegrationLink.Id);
                    _integrationLinkManager.Remove(attachmentIntegrationLink.Id);    
                }
                else
                {
                    _logger.Warn("IntegrationLink for the QAC Attachment {0} was not found. ConnectId={1}.",
                        id,
                        connect.Id);
                }
            }
        }

        /// <summary>
        /// Selects attachments by parent internal id and entity code string, and returns their ids
        /// lazily through Select.
        /// </summary>
        private IEnumerable<int> GetChildAttachmentsIds(int fkId, string entityCode)
        {
            return _qacAttachmentManager.GetCollection(a => a.FKId == fkId && a.EntityCode == entityCode).Select(a => a.Id);
        }

        /// <summary>
        /// Same filter as the attachment query, applied to notes.
        /// </summary>
        private IEnumerable<int> GetChildNotesIds(int fkId, string entityCode)
        {
            return _qacNotesManager.GetCollection(a => a.FKId == fkId && a.EntityCode == entityCode).Select(a => a.Id);
        }

        /// <summary>
        /// Detaches this connect's stored log entries from a link; every link removal in this class
        /// is preceded by this call.
        /// </summary>
        private void UnlinkDbLogsFromIntegrationLink(Guid localIntegrationLinkId)
        {
            _connectDbLogManager.UnlinkDbLogsFromIntegrationLink(localIntegrationLinkId);
        }

        /// <summary>
        /// An iterator, so its checks and lookups run only when it is enumerated. It yields the
        /// links of notes that exist locally under the parent but whose external ids are missing
        /// from the event's commentIds. Example: if local notes are linked to external ids 10, 11
        /// and 12 and commentIds holds 10 and 12, only the link for 11 is yielded. A missing parent
        /// link, a missing commentIds entry, or an entry that is not a string sequence yields
        /// nothing.
        /// </summary>
        private IEnumerable<IntegrationLink> GetNoteIdsToRemove(Connect connect, ProcessingInfo processingInfo,
            IManagerContract<TEntity, int> managerContract)
        {
            //searching for the local (parent) entity
            var localParentIntegrationLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id, processingInfo.JiraParentIssueKey, null);

            if (localParentIntegrationLink == null)
            {
                yield break;
            }
            //getting the local entity
            var parentEntityInternalId = localParentIntegrationLink.InternalId;

            if (!processingInfo.ChangedFields.ContainsKey("commentIds"))
            {
                yield break;
            }

            var existingInJiraExtIds = processingInfo.ChangedFields["commentIds"] as IEnumerable<string>;

            if (existingInJiraExtIds == null)
            {
                _logger.Warn("ExistingNoteIds is not a IEnumerable<string>!");
                yield break;
            }
            // The cast succeeds only when this provider was built for Note; otherwise the
            // exception is raised during enumeration, and ApplyChanges logs it.
            var noteManager = managerContract as IManagerContract<Note, int>;
            if (noteManager == null)
            {
                throw new ArgumentException("manager is not NoteManager");
            }
            var entityCode = connect.EntityCode.ToString();
            // Notes are matched to the parent by FKId and by the connect's entity code string,
            // which is the same value Add stores on new notes.
            var notes = noteManager.GetCollection(note => note.FKId == parentEntityInternalId && note.EntityCode == entityCode);
            foreach (var externalNoteId in GetExternalNoteIds(notes.Select(note => note.Id), connect))
            {
                // All scans the whole comment id list for each note, so the cost grows with the
                // number of notes times the number of comments.
                if (existingInJiraExtIds.All(jei => jei != externalNoteId))
                {
                    var notesIntegrationLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id, externalNoteId, EntityExtension.GetEntityName<Note>());
                    if (notesIntegrationLink != null)
                    {
                        yield return notesIntegrationLink;
                    }
                }
            }
        }

        /// <summary>
        /// Maps internal note ids to external ids through their links. Notes without a link are
        /// skipped, so the result can be shorter than the input.
        /// </summary>
        private IEnumerable<string> GetExternalNoteIds(IEnumerable<int> internalNoteIds, Connect connect)
        {
            var subEntCode = EntityExtension.GetEntityName<Note>();
            foreach (var internalNoteId in internalNoteIds)
            {
                var integrationLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, internalNoteId, subEntCode);
                if (integrationLink != null)
                    yield return integrationLink.ForeignId;
            }
        }

        /// <summary>
        /// Finds the parent's link by JiraParentIssueKey with a null sub-entity code, points FKId
        /// at the parent's internal id and fills type-specific defaults. It returns the parent
        /// link, or null after a warning when the parent was never linked, which makes the caller
        /// drop the Add.
        /// </summary>
        private IntegrationLink FillEmbeddedDomainEntityValues(Connect connect, ProcessingInfo processingInfo, IManagerContract<TEntity, int> managerContract, IEmbeddedDomainEntity newEntity, IConnectLogger connLogger)
        {
            var parentIntegrationLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id, processingInfo.JiraParentIssueKey, null);

            if (parentIntegrationLink != null)
            {
                var lorbevelContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                lorbevelContext.FKId = parentIntegrationLink.InternalId;
                switch (processingInfo.EntityCode)
                {
                    case EntityCode.Attachments:
                        FillAttachmentWithDefaultValues(connect, managerContract, newEntity, parentIntegrationLink);
                        break;
                    case EntityCode.Notes:
                        FillNoteWithDefaultValues(connect, managerContract, newEntity, parentIntegrationLink);
                        break;
                    default:
                        break;
                }
                return parentIntegrationLink;
            }

            connLogger.Warn("Unable to find the link to the parent entity '{0}' with the Jira key {1} for the child entity '{2}' with the Jira key {3}. Probably, the parent entity was not synchronized.",
                connect.EntityCode, processingInfo.JiraParentIssueKey, processingInfo.EntityCode, processingInfo.JiraKey);
            return null;
        }

        /// <summary>
        /// Tags the note with the connect's entity code, which is what lets GetNoteIdsToRemove find
        /// it under its parent later; other entity types are left unchanged.
        /// </summary>
        internal static void FillNoteWithDefaultValues(Connect connect, IManagerContract<TEntity, int> managerContract, IEmbeddedDomainEntity newEntity, IntegrationLink parentIntegrationLink)
        {
            var note = newEntity as Note;
            if (note != null)
                note.EntityCode = connect.EntityCode.ToString();
        }

        /// <summary>
        /// Fills values an attachment may lack: the connect's entity code, "None" for an empty
        /// zipped file name, the file name as the title when the title is empty, and an empty user
        /// name. Other entity types are left unchanged.
        /// </summary>
        private static void FillAttachmentWithDefaultValues(Connect connect, IManagerContract<TEntity, int> managerContract, IEmbeddedDomainEntity newEntity, IntegrationLink parentIntegrationLink)
        {
            var attachment = newEntity as FileAttachment;

            if (attachment != null)
            {
                attachment.EntityCode = connect.EntityCode.ToString();

                if (string.IsNullOrEmpty(attachment.FileNameZipped))
                {
                    attachment.FileNameZipped = "None";
                }

                if (string.IsNullOrEmpty(attachment.Title))
                {
                    attachment.Title = attachment.FileName;
                }

                attachment.UserName = "";
            }
        }

        /// <summary>
        /// Treats a null result or an Id of 0 as a failed operation and logs it as an error;
        /// otherwise it traces the returned Id. Example: an Add that returns an entity with Id 0
        /// yields false, so no link is stored for it.
        /// </summary>
        private bool CheckOperationResult(TEntity entity, string operation, EntityCode entityCode, string jiraIssueKey)
        {
            var connLogger = _logManager.GetConnectLogger();

            if (entity == null || entity.Id == 0)
            {
                connLogger.Error("The '{0}' operation returned no object. QAComplete item: {1}, Jira key: {2}",
                    operation, entityCode, jiraIssueKey);
                return false;
            }

            connLogger.Trace("The '{0}' operation returned an item with the ID '{3}'. QAComplete item: {1}, Jira key: {2}.",
                    operation, entityCode, jiraIssueKey, entity.Id);
            return true;
        }
    }
}
