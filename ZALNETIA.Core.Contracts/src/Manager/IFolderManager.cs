using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manages folders keyed by int.
    /// </summary>
    public interface IFolderManager : IManagerContract<Folder, int>
    {
        /// <summary>
        /// Gets or creates full folder structure
        /// </summary>
        /// <param name="entityCode"></param>
        /// <param name="userId"></param>
        /// <param name="projectId"></param>
        /// <param name="fullFolderName">Full folder name including top and sub-folders separated by slash (for example, Top/Sub 1/Sub 2/Sub 3)</param>
        /// <returns></returns>
        int SpGetOrCreateFolder(EntityCode entityCode, int userId, int projectId, string fullFolderName);
    }
}
