/*
 * Rejects a new or edited folder when the repository already holds another folder with the same
 * name and parent. The match is limited to the request's project and the folder's entity code.
 * Deletions are skipped.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Folder
{
    public class CheckFolderIsUnique : ValidationsBase<Common.Domain.Folder>
    {
        private readonly IFolderRepository _folderRepository;
        private readonly ILorbevelRequestContext _context;

        public CheckFolderIsUnique(ILorbevelRequestContext context, IFolderRepository folderRepository)
        {
            _context = context;
            _folderRepository = folderRepository;
        }

        public override void Check(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // The project comes from the request context, not from the folder itself.
            int projectId = _context.ProjId;
            int parentId = newEntity.ParentId;
            string folderName = newEntity.FolderName;
            // The folder's own Id is excluded, so re-saving an existing folder under its current
            // name does not match itself.
            int folderId = newEntity.Id;
            var entityCode = newEntity.EntityCode;

            if (_folderRepository.GetCollection(f =>
                f.ProjectId == projectId && f.ParentId == parentId && f.FolderName == folderName && f.EntityCode == entityCode && f.Id != folderId).Any())
            {
                throw new Exception($"A folder with the name '{newEntity.FolderName}' already exists.");
            }
        }
    }
}
