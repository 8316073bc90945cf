/*
 * Keeps folder active flags consistent across the folder tree before a folder is saved. When an
 * existing folder is saved as inactive, its currently active direct children are set inactive.
 * When an active folder has a parent, that parent is reactivated if it is inactive. Both steps
 * load and update folders through a dynamic manager from the factory. Each update temporarily
 * points the shared request context's FKId at the folder being written and restores it afterwards.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre
{
    using Common = ZALNETIA.Common;

    /// <summary> Synchronizes the active state of a folder with its subfolders and its parent folder. </summary>
    public class SynchronizeFolderIsActive : IBizPreRule<Common.Domain.Folder>
    {
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly ILorbevelRequestContext _context;

        public SynchronizeFolderIsActive(IDynamicManagerFactory dynamicManagerFactory, ILorbevelRequestContext context)
        {
            _dynamicManagerFactory = dynamicManagerFactory;
            _context = context;
        }

        /// <summary>
        /// Returns null for null input. Otherwise it returns newEntity unchanged, after updating
        /// other folders as side effects.
        /// </summary>
        public Common.Domain.Folder Process(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            var folderManager = _dynamicManagerFactory.Create(EntityCode.Folder);
            if (folderManager == null)
            {
                throw new Exception(string.Format("Failed to get DynamicManager for EntityCode '{0}'.", EntityCode.Folder));
            }

            // Skipped when oldEntity is null, so only updates cascade deactivation, not inserts.
            if (oldEntity != null && !newEntity.IsActive)
            {
                // alle Unterordner auf deaktiv setzen
                SetIsActiveToFalseForChildren(folderManager, newEntity.Id);
            }

            // A ParentId of 0 is treated as having no parent.
            if (newEntity.ParentId != 0 && newEntity.IsActive)
            {
                // alle übergeordneten Ordner auf aktiv setzen
                SetIsActiveToTrueForParent(folderManager, newEntity.ParentId);
            }

            return newEntity;
        }

        private void SetIsActiveToFalseForChildren(IDynamicManagerContract folderManager, int parentFolderId)
        {
            // Filtering on IsActive skips children that are already inactive, so they are not
            // updated again.
            Expression<Func<Common.Domain.Folder, bool>> whereClause = f => f.ParentId == parentFolderId && f.IsActive;
            var childFolders = folderManager.GetCollection(whereClause);
            if (childFolders != null)
            {
                // The caller's FKId is saved and restored in finally, so it survives even if an
                // update throws partway through the loop.
                var oldFkId = _context.FKId;
                try
                {
                    foreach (dynamic childFolder in childFolders)
                    {
                        childFolder.IsActive = false;
                        _context.FKId = childFolder.Id;
                        folderManager.Update(childFolder);
                    }
                }
                finally
                {
                    _context.FKId = oldFkId;
                }
            }
        }

        private void SetIsActiveToTrueForParent(IDynamicManagerContract folderManager, int parentFolderId)
        {
            // A parent that cannot be found (null) is silently ignored.
            dynamic parentFolder = folderManager.Get(parentFolderId);

            if (parentFolder != null && parentFolder.IsActive == false)
            {
                // übergeordneten Ordner auf aktiv setzen
                parentFolder.IsActive = true;

                var oldFkId = _context.FKId;
                _context.FKId = parentFolder.Id;
                try
                {
                    folderManager.Update(parentFolder);
                }
                finally
                {
                    _context.FKId = oldFkId;
                }
            }
        }
    }
}
