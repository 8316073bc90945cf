/*
 * Writes audit rows after bulk clone, move and copy operations, choosing the handler from the
 * request context's BulkAction; any other action writes nothing. Each handler builds one
 * FastEditAudit and one Audit per entity, then saves each list with a single repository Add call.
 * Source and destination folder and project are read from the first old and new entity only and
 * applied to every row, with display names looked up through the folder and project repositories.
 * Clone and copy pair old and new entities by position after sorting both lists by Id. Move
 * records each new entity with its own Id as both source and destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    using FastEditAudit = ZALNETIA.Common.Domain.FastEditAudit;
    using Audit = ZALNETIA.Common.Domain.Audit;

    /// <summary>
    /// Implements only the bulk interface, so a PostRuleAsync wrapper around this type would skip
    /// its single-entity overload.
    /// </summary>
    public class WriteFastEditAudit<TEntity> : IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<Int32>
    {
        private readonly IFastEditAuditRepository _fastEditAuditRepository;
        private readonly IAuditNewRepository _auditRepository;
        private readonly IFolderRepository _folderRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public WriteFastEditAudit(
            IFastEditAuditRepository fastEditAuditRepository,
            IAuditNewRepository auditRepository,
            IFolderRepository folderRepository,
            IProjectRepository projectRepository,
            ILorbevelRequestContext lorbevelRequestContext)
        {
            _fastEditAuditRepository = fastEditAuditRepository;
            _auditRepository = auditRepository;
            _folderRepository = folderRepository;
            _projectRepository = projectRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // The branch is chosen from the request context, not from the entities themselves, so
            // the same entity lists can be audited differently depending on the action that
            // produced them.
            switch (_lorbevelRequestContext.BulkAction)
            {
                case BulkAction.LorbevelQAC_DataAccess_Services_ITask_BulkClone:
                    WriteFastEditAuditForBulkClone(newEntities, oldEntities);
                    break;
                case BulkAction.LorbevelQAC_DataAccess_Services_ITask_BulkMove:
                case BulkAction.LorbevelQAC_DataAccess_Services_DefectNew_BulkMove:
                case BulkAction.LorbevelQAC_DataAccess_Services_Todo_BulkMove:
                    WriteFastEditAuditForBulkMove(newEntities, oldEntities);
                    break;
                case BulkAction.LorbevelQAC_DataAccess_Services_ISessionKeeper_BulkCopy:
                case BulkAction.LorbevelQAC_DataAccess_Services_ITestRun_BulkCopy:
                case BulkAction.LorbevelQAC_DataAccess_Services_ITestRunResult_BulkCopy:
                    WriteFatEditAuditForBulkCopy(newEntities, oldEntities);
                    break;
                // Any other bulk action, including none set, writes no audit rows.
                default:
                    break;
            }
        }

        private void WriteFastEditAuditForBulkClone(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Together with the two checks below, this returns silently unless both lists are
            // non-null, non-empty and the same length, which index pairing requires.
            if (newEntities == null || oldEntities == null)
            {
                return;
            }
            if (!newEntities.Any() || !oldEntities.Any())
            {
                return;
            }
            if (newEntities.Count != oldEntities.Count)
            {
                return;
            }

            var fastEditAudits = new List<FastEditAudit>();
            var audits = new List<Audit>();

            var entityCodeStr = GetEntityCode();
            // Folder ids come from the first item of each list as passed in, before sorting, and
            // every row gets them; an entity without a folder gives 0.
            var srcFolderId = GetFolderId(oldEntities[0]);
            var dstFolderId = GetFolderId(newEntities[0]);

            // Sorting both lists pairs them by Id rank. For example, old ids 7,3 and new ids 21,20
            // pair 3→20 and 7→21. The pairs match clones to their sources only when clone Ids rise
            // in the same order as source Ids.
            newEntities = newEntities.OrderBy(x => x.Id).ToList();
            oldEntities = oldEntities.OrderBy(x => x.Id).ToList();
            for (int i = 0; i < newEntities.Count; i++)
            {
                const string FastEditFeature = "CLONE";
                // A clone stays in the current project, so both the source and destination project
                // are the request's ProjId.
                var fastEditAudit = new FastEditAudit()
                {
                    FastEditFeature = FastEditFeature,
                    EntityCode = entityCodeStr,
                    Title = "Clone Item",
                    SourceId = oldEntities[i].Id,
                    DestinationId = newEntities[i].Id,
                    SourceProjId = _lorbevelRequestContext.ProjId,
                    DestinationProjId = _lorbevelRequestContext.ProjId,
                    SourceFolderId = srcFolderId,
                    DestinationFolderId = dstFolderId,
                    UpdateUserId = _lorbevelRequestContext.UserId
                };
                fastEditAudits.Add(fastEditAudit);

                const string Title = "Cloned from";
                // The audit row is keyed on the clone through FKId and records the source and
                // clone Ids as old and new values.
                var newAudit = new Audit()
                {
                    FKId = newEntities[i].Id,
                    EntityCode = entityCodeStr,
                    ProjectId = _lorbevelRequestContext.ProjId,
                    Title = Title,
                    OldValue = oldEntities[i].Id.ToString(),
                    NewValue = newEntities[i].Id.ToString(),
                    UpdateUserId = _lorbevelRequestContext.UserId,
                };
                audits.Add(newAudit);
            }

            // Both saves happen only after the loop, so one call each covers the whole batch.
            _fastEditAuditRepository.Add(fastEditAudits);
            _auditRepository.Add(audits);
        }

        private void WriteFastEditAuditForBulkMove(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Only newEntities is checked here, but oldEntities[0] is read below, so a move needs
            // a non-empty old list as well.
            if (newEntities == null || !newEntities.Any())
            {
                return;
            }

            var fastEditAudits = new List<FastEditAudit>();
            var audits = new List<Audit>();

            var entityCodeStr = GetEntityCode();
            var srcFolderId = GetFolderId(oldEntities[0]);
            var srcFolderName = GetFolderName(srcFolderId);
            var dstFolderId = GetFolderId(newEntities[0]);
            var dstFolderName = GetFolderName(dstFolderId);
            // The source project is the first old entity's ProjectId, or 0 (which gives an empty
            // name) if the entity type has none. The destination is always the request's project.
            var srcProjetId = GetProjId(oldEntities[0]);
            var srcProjetName = GetProjectName(srcProjetId);
            var dstProjetId = _lorbevelRequestContext.ProjId;
            var dstProjetName = GetProjectName(dstProjetId);

            var fastEditTitle = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITask_BulkMove
                ? "Move to/from Another Project"
                : "Move to/from Another Folder";
            var title = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITask_BulkMove
                ? "Moved to/from Another Project"
                : "Moved to/from Another Folder";
            // No pairing is needed here because a moved item keeps its Id, so SourceId and
            // DestinationId are equal.
            foreach (var newEntity in newEntities)
            {
                const string FastEditFeature = "MOVE";
                var fastEditAudit = new FastEditAudit()
                {
                    FastEditFeature = FastEditFeature,
                    EntityCode = entityCodeStr,
                    Title = fastEditTitle,
                    SourceId = newEntity.Id,
                    DestinationId = newEntity.Id,
                    SourceProjId = srcProjetId,
                    DestinationProjId = dstProjetId,
                    SourceFolderId = srcFolderId,
                    DestinationFolderId = dstFolderId,
                    UpdateUserId = _lorbevelRequestContext.UserId
                };
                fastEditAudits.Add(fastEditAudit);

                // The audit row is filed under the destination project, and its old and new values
                // follow the same project-or-folder choice as the titles.
                var auditItem = new Audit()
                {
                    FKId = newEntity.Id,
                    EntityCode = entityCodeStr,
                    ProjectId = dstProjetId,
                    Title = title,
                    OldValue = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITask_BulkMove ? srcProjetName : srcFolderName,
                    NewValue = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITask_BulkMove ? dstProjetName : dstFolderName,
                    UpdateUserId = _lorbevelRequestContext.UserId,
                };
                audits.Add(auditItem);
            }

            _fastEditAuditRepository.Add(fastEditAudits);
            _auditRepository.Add(audits);
        }

        private void WriteFatEditAuditForBulkCopy(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null || oldEntities == null)
            {
                return;
            }
            if (!newEntities.Any() || !oldEntities.Any())
            {
                return;
            }
            if (newEntities.Count != oldEntities.Count)
            {
                return;
            }

            var fastEditAudits = new List<FastEditAudit>();
            var audits = new List<Audit>();

            var entityCodeStr = GetEntityCode();
            // As in clone, the folder and project ids are read from the first items before
            // sorting, and every copy row shares them.
            var srcFolderId = GetFolderId(oldEntities[0]);
            var srcFolderName = GetFolderName(srcFolderId);
            var dstFolderId = GetFolderId(newEntities[0]);
            var dstFolderName = GetFolderName(dstFolderId);
            var srcProjetId = GetProjId(oldEntities[0]);
            var srcProjetName = GetProjectName(srcProjetId);
            var dstProjetId = _lorbevelRequestContext.ProjId;
            var dstProjetName = GetProjectName(dstProjetId);

            // Uses the same sort-by-Id pairing as clone, so the i-th lowest source Id is matched
            // with the i-th lowest copy Id.
            newEntities = newEntities.OrderBy(x => x.Id).ToList();
            oldEntities = oldEntities.OrderBy(x => x.Id).ToList();
            const string FastEditFeature = "COPY";
            // Only ITestRun copies are labelled as project copies and record project names.
            // ISessionKeeper and ITestRunResult copies use folder labels and folder names.
            var fastEditTitle = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITestRun_BulkCopy
                ? "Copy to/from Another Project"
                : "Copy to/from Another Folder";
            var title = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITestRun_BulkCopy
                ? "Copied to/from Another Project"
                : "Copied to/from Another Folder";
            for (int i = 0; i < newEntities.Count; i++)
            {
                var fastEditAudit = new FastEditAudit()
                {
                    FastEditFeature = FastEditFeature,
                    EntityCode = entityCodeStr,
                    Title = fastEditTitle,
                    SourceId = oldEntities[i].Id,
                    DestinationId = newEntities[i].Id,
                    SourceProjId = srcProjetId,
                    DestinationProjId = dstProjetId,
                    SourceFolderId = srcFolderId,
                    DestinationFolderId = dstFolderId,
                    UpdateUserId = _lorbevelRequestContext.UserId
                };
                fastEditAudits.Add(fastEditAudit);

                var newAudit = new Audit()
                {
                    FKId = newEntities[i].Id,
                    EntityCode = entityCodeStr,
                    ProjectId = dstProjetId,
                    Title = title,
                    OldValue = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITestRun_BulkCopy ? srcProjetName : srcFolderName,
                    NewValue = _lorbevelRequestContext.BulkAction == BulkAction.LorbevelQAC_DataAccess_Services_ITestRun_BulkCopy ? dstProjetName : dstFolderName,
                    UpdateUserId = _lorbevelRequestContext.UserId,
                };
                audits.Add(newAudit);
            }

            _fastEditAuditRepository.Add(fastEditAudits);
            _auditRepository.Add(audits);
        }

        /// <summary>
        /// Defect maps to the literal "Defects"; every other entity code uses its enum name.
        /// </summary>
        private string GetEntityCode()
        {
            return _lorbevelRequestContext.EntityCode == EntityCode.Defect
                ? "Defects"
                : _lorbevelRequestContext.EntityCode.ToString();
        }

        /// <summary>
        /// Returns 0 when the entity type does not implement IHasFolder, and GetFolderName then
        /// gives an empty name without a lookup.
        /// </summary>
        private Int32 GetFolderId(TEntity entity)
        {
            var folderId = 0;
            var hasFolder = entity as IHasFolder;
            if (hasFolder != null)
            {
                folderId = hasFolder.FolderId;
            }
            return folderId;
        }

        /// <summary>
        /// Skips the repository for ids of 0 or less. Otherwise it prefers FullFolderName, then
        /// FolderName, and returns an empty string when the folder or both names are missing.
        /// </summary>
        private string GetFolderName(Int32 folderId)
        {
            if (folderId <= 0)
            {
                return string.Empty;
            }
            var folder = _folderRepository.Get(folderId);
            return folder != null ? (folder.FullFolderName ?? folder.FolderName ?? string.Empty) : string.Empty;
        }

        /// <summary>
        /// Reads ProjectId through IProjectSpecificDomainEntity and returns 0 for entities that do
        /// not implement it.
        /// </summary>
        private Int32 GetProjId(TEntity entity)
        {
            var projectId = 0;
            var hasProject = entity as ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity;
            if (hasProject != null)
            {
                projectId = hasProject.ProjectId;
            }
            return projectId;
        }

        /// <summary>
        /// Follows the same pattern as GetFolderName: no lookup for ids of 0 or less, and an empty
        /// string when the project or its ProjName is missing.
        /// </summary>
        private string GetProjectName(Int32 projectId)
        {
            if (projectId <= 0)
            {
                return string.Empty;
            }
            var  project = _projectRepository.Get(projectId);
            return project != null ? (project.ProjName ?? string.Empty) : string.Empty;
        }
    }
}
