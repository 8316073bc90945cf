/*
 * A post-save rule for folders that asks the folder repository to update parent-name data for the
 * saved folder. It runs only when both the new and old versions are present, and only if the
 * folder has no parent (ParentId 0) or its parent id, parent name or full folder name changed.
 */
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Post
{
    public class UpdateFolderParentName : IBizPostRule<ZALNETIA.Common.Domain.Folder>
    {
        private readonly IFolderRepository _folderRepository;

        public UpdateFolderParentName(IFolderRepository folderRepository)
        {
            _folderRepository = folderRepository;
        }

        public void Process(ZALNETIA.Common.Domain.Folder newEntity, ZALNETIA.Common.Domain.Folder oldEntity)
        {
            if (newEntity == null || oldEntity == null)
                return;

            // A root folder (ParentId 0) always triggers the update, even when nothing else
            // differs between the two versions.
            if (newEntity.ParentId == 0 ||
                newEntity.ParentId != oldEntity.ParentId ||
                newEntity.ParentName != oldEntity.ParentName ||
                newEntity.FullFolderName != oldEntity.FullFolderName)
            {
                _folderRepository.UpdateParentName(newEntity.Id);
            }
        }
    }
}
