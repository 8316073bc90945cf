/*
 * Handles bulk delete, update, clone, copy-to-project and move-to-project requests for one entity
 * type, with one Post overload per request type, each running its work inside ExecuteRequest.
 * Every handler first sets a BulkAction on the shared request context, then loads the targeted
 * records by id through the manager and passes them to one bulk manager call. Per-record outcomes
 * gather in the context's BulkContext, and CreateResponse turns them into the returned counts, ids
 * and errors. Update, clone and project copy/move map the request rules to BulkOperation items,
 * correct their values, and compile them into one action that runs on each entity between unicode
 * decoding and encoding.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.BulkOperations;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain.BulkOperations;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ServiceStack.Text;

namespace ralbeRio.Service.BulkOperations
{
    /// <summary>
    /// Common implementation for bulk update/copy/delete of domain entity
    /// </summary>
    /// <typeparam name="TDomainEntity">Exact entity</typeparam>
    /// <typeparam name="TManager">manager contract for for this type</typeparam>
    /// <typeparam name="TDeleteRequest">Delete request type for this type</typeparam>
    /// <typeparam name="TUpdateRequest">Update request type for this type</typeparam>
    /// <typeparam name="TCopyRequest">Copy request type for this type</typeparam>
    /// <typeparam name="TCopyToProjectRequest">Copy request type for this type</typeparam>
    /// <typeparam name="TMoveToProjectRequest">Move request type for this type</typeparam>
    public abstract partial class CommonBulkOperationsService<TDomainEntity, TManager, TDeleteRequest, TUpdateRequest, TCopyRequest, TCopyToProjectRequest, TMoveToProjectRequest> : SecureRequestServiceBase
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
        where TManager : class, IManagerContract<TDomainEntity, int>
        where TDeleteRequest : BulkDeleteBaseRequest, new()
        where TUpdateRequest : BulkUpdateBaseRequest, new()
        where TCopyRequest : BulkCopyBaseRequest, new()
        where TCopyToProjectRequest : BulkCopyToProjectBaseRequest, new()
        where TMoveToProjectRequest : BulkMoveToProjectBaseRequest, new()
    {
        private readonly TManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly ISecurityProvider _securityProvider;
        private readonly IDtoCustomFieldsCorrector _customFieldsCorrector;
        private readonly IFolderManager _folderManager;
        /// <summary>
        /// Compared with ordinary case-sensitive string equality against each operation's
        /// FieldName, both to detect folder operations and to drop folder rules when the folder
        /// structure is kept.
        /// </summary>
        private const string FOLDER_ID_FIELD_NAME = "FolderId";

        /// <summary>
        /// The first five dependencies go only to the base class; the rest are kept in fields for
        /// the bulk handlers.
        /// </summary>
        public CommonBulkOperationsService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache zalnetiaServiceCache,
            ICachingContext cachingContext,
            TManager manager,
            IDtoMapper mapper,
            IUnicodeConverter unicodeConverter,
            ISecurityProvider securityProvider,
            IDtoCustomFieldsCorrector customFieldsCorrector,
            IFolderManager folderManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _manager = manager;
            _requestContext = requestContext;
            _mapper = mapper;
            _unicodeConverter = unicodeConverter;
            _securityProvider = securityProvider;
            _customFieldsCorrector = customFieldsCorrector;
            _folderManager = folderManager;
        }

        /// <summary>
        /// Delete entities
        /// </summary>
        /// <param name="request">BulkDeleteBaseRequest object</param>
        /// <returns>Results</returns>
        public BulkOperationsResponse Post(TDeleteRequest request)
        {
            // BulkAction is set before the access check, so it is already on the context when an
            // access failure is recorded.
            return ExecuteRequest<TDeleteRequest, BulkOperationsResponse>(request, r =>
            {
                _requestContext.BulkAction = BulkAction.RecordRemoved;
                try
                {
                    _securityProvider.CheckAccess<TDomainEntity>(AccessType.Delete);
                }
                catch (AccessDeniedException e)
                {
                    // On denied access every requested id is reported as failed with the exception
                    // message, and the response returns without loading or removing any record.
                    foreach (var recordId in r.Ids)
                    {
                        _requestContext.BulkContext.SetResult(recordId, BulkStatus.Failed, e.Message);
                    }

                    return CreateResponse();
                }

                if (_requestContext.EntityCode == EntityCode.Test || _requestContext.EntityCode == EntityCode.TestSet ||
                    _requestContext.EntityCode == EntityCode.TestConfiguration)
                {
                    // Ids that FindEntitiesThatCanBeDeleted does not return are marked failed and
                    // deactivated by UpdateIsActiveField, and the request's Ids are narrowed to
                    // the deletable remainder before removal.
                    var entitiesThatCanBeDeleted = FindEntitiesThatCanBeDeleted(r.Ids);
                    var idsToUpdate = r.Ids.Except(entitiesThatCanBeDeleted).ToArray();
                    UpdateIsActiveField(idsToUpdate);
                    r.Ids = entitiesThatCanBeDeleted.ToArray();
                }

                // Skips the manager calls when no deletable ids remain, for example when every
                // test in the request was deactivated instead.
                if (r.Ids.Any())
                {
                    IEnumerable<TDomainEntity> entities =
                        _manager.GetCollection(x => r.Ids.Contains(x.Id));
                    _manager.BulkRemove(entities, true);
                }
                return CreateResponse();
            });
        }

        /// <summary>
        /// Update entities
        /// </summary>
        /// <param name="request">BulkUpdateBaseRequest object</param>
        /// <returns>Results</returns>
        public BulkOperationsResponse Post(TUpdateRequest request)
        {
            return ExecuteRequest<TUpdateRequest, BulkOperationsResponse>(request, r =>
            {
                // Folder detection, value correction and action building all work on this one
                // list; the corrections change the operations in place, so they must run before
                // CreateUpdateAction reads them.
                var mappedUpdateOperations = _mapper.Map<IEnumerable<Rule>, IEnumerable<BulkOperation>>(r.Rules).ToList();
                
                _requestContext.BulkAction = IsFolderOperation(mappedUpdateOperations) ? BulkAction.FolderUpdated : BulkAction.RecordUpdated;

                // Custom-field correction runs first, so CorrectFieldValues sees values the
                // corrector has already rewritten.
                CorrectCustomFieldValues(mappedUpdateOperations);
                CorrectFieldValues(mappedUpdateOperations);

                var updateDataAction = BulkOperationsHelper.CreateUpdateAction<TDomainEntity>(mappedUpdateOperations);
                
                var entities = _manager.GetCollection(x => r.Ids.Contains(x.Id)).ToList();
                foreach (var entity in entities)
                {
                    // The update action runs between Decode and Encode, so it works on the decoded
                    // form, and the entity is encoded again before BulkUpdate stores it.
                    _unicodeConverter.Decode<TDomainEntity>(entity);
                    updateDataAction(entity);
                    _unicodeConverter.Encode(entity);
                }

                _manager.BulkUpdate(entities);

                return CreateResponse();
            });
        }

        /// <summary>
        /// Clone entities
        /// </summary>
        /// <param name="request">BulkCopyBaseRequest request object</param>
        /// <returns>Results</returns>
        public BulkOperationsResponse Post(TCopyRequest request)
        {
            return ExecuteRequest<TCopyRequest, BulkOperationsResponse>(request, r =>
            {
                var mappedUpdateOperations = _mapper.Map<IEnumerable<Rule>, IEnumerable<BulkOperation>>(r.Rules).ToList();

                // Same flow as the update handler, but the action changes the loaded entities and
                // BulkClone then stores the results as new records.
                _requestContext.BulkAction = IsFolderOperation(mappedUpdateOperations) ? BulkAction.FolderCloned : BulkAction.RecordCloned;

                CorrectCustomFieldValues(mappedUpdateOperations);
                CorrectFieldValues(mappedUpdateOperations);
                var updateDataAction = BulkOperationsHelper.CreateUpdateAction<TDomainEntity>(mappedUpdateOperations);

                var entities = _manager.GetCollection(x => r.Ids.Contains(x.Id)).ToList();
                foreach (var entity in entities)
                {
                    _unicodeConverter.Decode<TDomainEntity>(entity);
                    updateDataAction(entity);
                    _unicodeConverter.Encode(entity);
                }

                _manager.BulkClone(entities);

                return CreateResponse();
            });
        }

        /// <summary>
        /// Copy entities to another project
        /// </summary>
        /// <param name="request">Request object</param>
        /// <returns>Results</returns>
        public BulkOperationsResponse Post(TCopyToProjectRequest request)
        {
            // Copy and move share CopyMoveToProject, which tells them apart only by checking
            // whether the request is a TMoveToProjectRequest.
            return ExecuteRequest<TCopyToProjectRequest, BulkOperationsResponse>(request, CopyMoveToProject);
        }

        /// <summary>
        /// Move entities to another project
        /// </summary>
        /// <param name="request">Request object</param>
        /// <returns>Results</returns>
        public BulkOperationsResponse Post(TMoveToProjectRequest request)
        {
            return ExecuteRequest<TMoveToProjectRequest, BulkOperationsResponse>(request, CopyMoveToProject);
        }

        /// <summary>
        /// Move or copy entities to another project
        /// </summary>
        /// <param name="request">Request object</param>
        /// <returns>Results</returns>
        private BulkOperationsResponse CopyMoveToProject(BulkUpdateProjectBaseRequest request)
        {
            // Stays null when the request has no rules or every rule is dropped, so entities then
            // get only the folder and project changes.
            Action<TDomainEntity> updateDataAction = null;

            var hasUpdateOperations = request.Rules != null;
            bool isFolderOperation = false;

            if (hasUpdateOperations)
            {
                var mappedUpdateOperations = _mapper.Map<IEnumerable<Rule>, IEnumerable<BulkOperation>>(request.Rules).ToList();

                if (request.KeepFoldersStructure)
                {
                    // With the folder structure kept, folders are set from each record's source
                    // folder, so explicit FolderId rules are discarded; as a result
                    // isFolderOperation stays false in that case.
                    mappedUpdateOperations = mappedUpdateOperations.Where(x => x.FieldName != FOLDER_ID_FIELD_NAME).ToList();
                }

                if (mappedUpdateOperations.Any())
                {
                    CorrectCustomFieldValues(mappedUpdateOperations);
                    CorrectFieldValues(mappedUpdateOperations);

                    updateDataAction = BulkOperationsHelper.CreateUpdateAction<TDomainEntity>(mappedUpdateOperations);

                    isFolderOperation = IsFolderOperation(mappedUpdateOperations);
                }
            }

            // Move gives FolderMoved or RecordMoved, copy gives FolderCopied or RecordCopied,
            // depending on whether a FolderId rule survived.
            _requestContext.BulkAction = request is TMoveToProjectRequest
                ? (isFolderOperation ? BulkAction.FolderMoved : BulkAction.RecordMoved)
                : (isFolderOperation ? BulkAction.FolderCopied : BulkAction.RecordCopied);

            var originalEntities = _manager.GetCollection(x => request.Ids.Contains(x.Id)).ToList();

            var updatedFolders = new List<Folder>();
            // Maps a folder's full name to the id returned for the target project, so each
            // distinct path reaches SpGetOrCreateFolder once per request; for example, three
            // records in the same folder cause one call and all receive the returned id.
            var emptyFolderIds = new Dictionary<string, int>();

            if (request.KeepFoldersStructure)
            {
                // Collects the source folder ids of records that implement IHasFolder, so their
                // folders can be loaded in one query.
                var foldersIds = originalEntities.Where(x => x is IHasFolder).Cast<IHasFolder>().Select(x => x.FolderId)
                    .ToArray();

                if (foldersIds.Any())
                {
                    updatedFolders = _folderManager.GetCollection(x => foldersIds.Contains(x.Id)).ToList();
                }
            }

            foreach (var entity in originalEntities)
            {
                var entityWithFolder = entity as IHasFolder;

                if (entityWithFolder != null)
                {
                    // A record keeps a folder only when the structure is kept and it has a
                    // positive FolderId; every other foldered record is placed at FolderId 0.
                    if (request.KeepFoldersStructure && entityWithFolder.FolderId > 0)
                    {
                        var folder = updatedFolders.FirstOrDefault(x => x.Id == entityWithFolder.FolderId);
                        // If the source folder was not found among the loaded folders, FolderId is
                        // left unchanged.
                        if (folder != null)
                        {
                            int newDestFolderId;

                            if (emptyFolderIds.ContainsKey(folder.FullFolderName))
                            {
                                newDestFolderId = emptyFolderIds[folder.FullFolderName];
                            }
                            else
                            {
                                newDestFolderId = _folderManager.SpGetOrCreateFolder(_requestContext.EntityCode,
                                    _requestContext.UserId, request.TargetProjectId, folder.FullFolderName);
                                emptyFolderIds.Add(folder.FullFolderName, newDestFolderId);
                            }

                            // A non-positive id from SpGetOrCreateFolder is stored as 0, so the
                            // record ends up without a folder rather than with a negative id.
                            entityWithFolder.FolderId = newDestFolderId > 0 ? newDestFolderId : 0;
                        }
                    }
                    else
                    {
                        entityWithFolder.FolderId = 0;
                    }
                }

                // The folder assignment above runs before the rule action, so a FolderId rule
                // applied here replaces the reset to 0 when the structure is not kept.
                _unicodeConverter.Decode<TDomainEntity>(entity);

                if (updateDataAction != null)
                {
                    updateDataAction(entity);
                }

                _unicodeConverter.Encode(entity);

                var projectSpecificEntity = entity as IProjectSpecificDomainEntity;
                if (projectSpecificEntity != null)
                {
                    // Records that are not project-specific keep their ProjectId untouched and
                    // only get folder and rule changes.
                    projectSpecificEntity.ProjectId = request.TargetProjectId;
                }
            }

            // The context's project id is switched to the target before the bulk call, after all
            // entities have been prepared.
            UpdateProjIdInContext(request.TargetProjectId);

            // Move saves the loaded records in place under the new project, while copy clones
            // them, leaving the originals in their source project.
            if (request is TMoveToProjectRequest)
            {
                _manager.BulkUpdate(originalEntities);
            }
            else
            {
                _manager.BulkClone(originalEntities);
            }

            return CreateResponse();
        }



        /// <summary>
        /// Builds the response from the current request's BulkContext, which the handlers and the
        /// manager calls fill during the request.
        /// </summary>
        private BulkOperationsResponse CreateResponse()
        {
            return CreateResponse(_requestContext.BulkContext);
        }

        /// <summary>
        /// Create response from internal results
        /// </summary>
        /// <param name="bulkContext">Context with execution data</param>
        /// <returns>Bulk response object</returns>
        public BulkOperationsResponse CreateResponse(IBulkContext bulkContext)
        {
            // Succeeded ids and failed ids are taken from the result keys with Cast<int> and an
            // int cast, so each key must hold a boxed int.
            var successResults = bulkContext.GetSucceededResults();
            var failedResults = bulkContext.GetFailedResults();

            // An empty result set gives a count of 0 and an empty array rather than null, so
            // callers can read Ids and Errors without null checks.
            var response = new BulkOperationsResponse
                           {
                               Succeeded =
                                   new SucceededResult
                                       {
                                           Count = successResults.Count,
                                           Ids = successResults.Any()
                                                     ? successResults.Select(x => x.Key).Cast<int>().ToArray()
                                                     : new int[] {}
                                       },
                               Failed =
                                   new FailedResult
                                   {
                                       Count = failedResults.Count,
                                       Errors =  failedResults.Any()
                                       ? failedResults.Select(x => new Error()
                                                                   {
                                                                       Id = (int) x.Key, 
                                                                       Message = x.Value.Message
                                                                   }).ToArray()
                                       : new Error[] {}
                                   }
                           };

            return response;
        }

        /// <summary>
        /// Returns true when at least one operation targets FolderId; a null list gives false.
        /// </summary>
        private bool IsFolderOperation(List<BulkOperation> operations)
        {
            if (operations != null)
            {
                return operations.Any(x => x.FieldName == FOLDER_ID_FIELD_NAME);
            }

            return false;
        }
        /// <summary>
        /// Gives the failure text shown for records deactivated instead of deleted; for any other
        /// entity code the result is String.Empty.
        /// </summary>
        private string GetRemoveWarningMessage()
        {
            switch (_requestContext.EntityCode)
            {
                case EntityCode.Test:
                    return
                        "This test cannot be deleted since it is currently part of at least one test set, " +
                        "or it is called from another test, or it was run in the past and deleting it will erase the entire run history. " +
                        "The test has been marked as inactive instead.";
                case EntityCode.TestSet:
                    return
                        "This test set cannot be deleted since it was run in the past and deleting it will erase" +
                        " the entire run history. The test set has been marked as inactive instead.";
                case EntityCode.TestConfiguration:
                    return
                        "This test configuration cannot be deleted since it was used in the past and deleting it will erase" +
                        " the entire run history. The test configuration has been marked as inactive instead.";
            }
            return String.Empty;
        }

        /// <summary>
        /// Reports each id as failed with the entity-specific warning, then sets IsActive to false
        /// on the loaded records and saves them with UpdateWithoutUseBizLogic.
        /// </summary>
        private void UpdateIsActiveField(int[] idsToUpdate)
        {
            // An empty id array returns before any message lookup, result entry or database call.
            if (!idsToUpdate.Any())
                return;

            var message = GetRemoveWarningMessage();

            foreach (var recordToMakeInactive in idsToUpdate)
            {
                // Results are recorded before the records are loaded, so every requested id is
                // reported as failed even if some are not found.
                _requestContext.BulkContext.SetResult(recordToMakeInactive, BulkStatus.Failed, message);
            }

            var entities = _manager.GetCollection(x => idsToUpdate.Contains(x.Id));
            foreach (var entity in entities)
            {
                if (!(entity is IHasIsActive hasIsActive))
                {
                    break;
                }
                hasIsActive.IsActive = false;
            }
            _manager.UpdateWithoutUseBizLogic(entities);
        }

        /// <summary>
        /// Only UpdateValue operations are rewritten; each value is replaced by the corrector's
        /// result for that field of TDomainEntity, and other actions pass through unchanged.
        /// </summary>
        private void CorrectCustomFieldValues(List<BulkOperation> mappedUpdateOperations)
        {
            foreach (var op in mappedUpdateOperations)
            {
                if (op.Action == BulkOperationActions.UpdateValue)
                {
                    op.Value = _customFieldsCorrector.CorrectRequestValue<TDomainEntity>(op.FieldName, op.Value);
                }
            }
        }

        /// <summary>
        /// Rewrites values whose wire format differs from the stored one; at present only the
        /// DaysRun field of test schedules in UpdateValue operations is changed.
        /// </summary>
        private void CorrectFieldValues(List<BulkOperation> mappedUpdateOperations)
        {
            foreach (var op in mappedUpdateOperations)
            {
                switch (op.Action)
                {
                    case BulkOperationActions.UpdateValue:
                        switch (_requestContext.EntityCode)
                        {
                            case EntityCode.TestSchedules:
                                switch (op.FieldName)
                                {
                                    case "DaysRun":
                                        // The value arrives as a JSON string array and is stored
                                        // as a comma-separated list, for example ["Mon","Tue"]
                                        // becomes "Mon, Tue"; if deserialization yields null, an
                                        // empty array is joined instead, giving an empty string.
                                        op.Value =
                                            string.Join(", ", JsonSerializer.DeserializeFromString<string[]>(op.Value) ?? new string[] {});
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }
        }
    }
}
