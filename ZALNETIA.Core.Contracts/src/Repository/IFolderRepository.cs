/*
 * Adds listing the child folders of a parent, updating a folder's parent name, and a get-or-create
 * by full folder name that returns an int.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IFolderRepository : IDataRepository<Folder, int>
    {
        List<Folder> GetAllChildFolders(int parentId);

        void UpdateParentName(int folderId);

        int SpGetOrCreateFolder(EntityCode entityCode, int userId, int projectId, string fullFolderName);
    }
}
