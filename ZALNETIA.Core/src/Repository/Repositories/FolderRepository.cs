/*
 * Int-keyed Folder repository with extra tree and stored-procedure operations. GetAllChildFolders
 * walks the ParentId links recursively through the base's GetCollection. Two methods call stored
 * procedures on a write connection: one updates parent names, the other gets or creates a folder
 * by its full name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class FolderRepository : DataRepositoryBaseWithIntIdWithMapping<Folder, ViewFolder, TableFolder>,
                                    IFolderRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public FolderRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// This only delegates to the base implementation.
        /// </summary>
        public override Folder Update(Folder entity)
        {
            return base.Update(entity);            
        }

        /// <summary>
        /// The result holds all direct children first, then each child's descendants in child
        /// order. For example, if parent 1 has children 2 and 3 and folder 2 has child 4, the
        /// result is [2, 3, 4]. The parent itself is not included, and a folder with no children
        /// gives an empty list. One query runs per folder visited.
        /// </summary>
        public List<Folder> GetAllChildFolders(int parentId)
        {
            var result = new List<Folder>();

            // ToList fixes the children before the recursion starts.
            var folders = GetCollection(x => x.ParentId == parentId).ToList();
            result.AddRange(folders);

            foreach (var childFolders in folders.Select(x => GetAllChildFolders(x.Id)))
            {
                result.AddRange(childFolders);
            }
            return result;
        }

        public void UpdateParentName(int folderId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The procedure's result set is ignored; only its effect on the database matters.
                Repository.StoredProcedures.StoredProcedures.SpUpdateFolderParentName(connection, folderId).DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The enum name from entityCode.ToString() is what gets sent to the procedure. The method
        /// returns the procedure's return value rather than a result set.
        /// </summary>
        public int SpGetOrCreateFolder(EntityCode entityCode, int userId, int projectId, string fullFolderName)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                return
                    ZALNETIA.Core.Repository.StoredProcedures.StoredProcedures.SpGetOrCreateFolder(connection, projectId,
                        fullFolderName, entityCode.ToString(), userId).ExecuteReturnRetval();
            }
        }
    }
}
