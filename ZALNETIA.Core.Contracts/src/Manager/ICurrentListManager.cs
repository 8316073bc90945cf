using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Defines logic to manage Lists with current List Type.
    /// ListType is setting based on service method first call.
    /// </summary>
    public interface ICurrentListManager : IListManager
    {
        /// <summary>
        /// Set list manager id 
        /// </summary>
        /// <param name="listManagerId">List Manager Id</param>
        void SetListManagerId(int listManagerId);

        /// <summary>
        /// Get listmanager id of current list.
        /// </summary>
        /// <returns>List Manager Id</returns>
        int GetListManagerId();
    }
}
