/*
 * Validates a folder's parent on edits only; additions and deletions return early. A parent id of
 * 0 skips every check. Otherwise the parent must exist and must not be the folder itself. It also
 * must not sit beneath the folder, judged by comparing the parent's ParentName with the folder's
 * FullFolderName.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Folder
{
    public class CheckFolderParent : ValidationsBase<Common.Domain.Folder>
    {
        private readonly IFolderRepository _folderRepository;

        public CheckFolderParent(IFolderRepository folderRepository)
        {
            _folderRepository = folderRepository;
        }

        public override void Check(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            if (newEntity == null || oldEntity == null)
            {
                return;
            }

            int parentId = newEntity.ParentId;

            if (parentId != 0)
            {
                // Existence is queried first, so Get below is only reached for an id the
                // repository holds.
                if (!_folderRepository.GetCollection(f => f.Id == parentId).Any())
                {
                    throw new ArgumentException("No such parent folder.");
                }

                if (newEntity.Id == parentId)
                {
                    throw new ArgumentException("A folder cannot be a parent of itself. Please choose another parent folder.");
                }

                var parent = _folderRepository.Get(parentId);

                // Rejects a parent whose ParentName equals the folder's own FullFolderName or
                // begins with it. For example, a folder named "Docs" cannot take a parent whose
                // ParentName is "Docs" or starts with "Docs".
                if (parent.ParentName == newEntity.FullFolderName ||
                    newEntity.FullFolderName != null && parent.ParentName?.StartsWith(newEntity.FullFolderName) == true)
                {
                    throw new ArgumentException("A folder cannot be a parent of itself. Please choose another parent folder.");
                }
            }
        }
    }
}
