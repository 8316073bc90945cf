/*
 * Wraps a base folder manager so that, before any folder with a nonzero ParentId is added, its
 * ParentName is set to the parent's FullFolderName looked up through Get. Single and batch adds
 * both do this, and a parent that cannot be found yields an empty name. Getting or creating a
 * folder by its full path is passed straight to the folder repository.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager
{
    public class FolderManager : ManagerDecoratorBase<Folder, int>, IFolderManager
    {
        private readonly IFolderRepository _folderRepository;

        public FolderManager(IManagerContract<Folder, int> baseManager, IFolderRepository folderRepository)
            : base(baseManager)
        {
            _folderRepository = folderRepository;
        }

        protected override Expression<Func<Folder, bool>> Filter
        {
            get { return null; }
        }

        public override Folder Add(Folder entity)
        {
            // A ParentId of 0 means no parent, so ParentName is left as the caller set it.
            if (entity.ParentId != 0)
            {
                entity.ParentName = GetParentFullFolderName(entity.ParentId);
            }

            return base.Add(entity);
        }

        public override void Add(IEnumerable<Folder> entities)
        {
            // The loop sets properties on the items and then hands the same enumerable to the
            // base. A sequence that builds new objects on each pass would lose these names.
            foreach (var entity in entities.Where(x=>x.ParentId != 0))
            {
                entity.ParentName = GetParentFullFolderName(entity.ParentId);
            }

            base.Add(entities);
        }
        
        public int SpGetOrCreateFolder(EntityCode entityCode, int userId, int projectId, string fullFolderName)
        {
            return _folderRepository.SpGetOrCreateFolder(entityCode, userId, projectId, fullFolderName);
        }

        /// <summary>
        /// Returns an empty string when Get finds no folder, so the add still goes ahead without a
        /// parent name.
        /// </summary>
        private string GetParentFullFolderName(int folderId)
        {
            var parentFolder = Get(folderId);
            return parentFolder != null ? parentFolder.FullFolderName : string.Empty;
        }
    }
}
