using ZALNETIA.Common.Constants;
using System;

namespace ZALNETIA.Common.Contracts
{
    /// <summary>
    /// Utility class for working with data stored in use session
    /// </summary>
    public interface ISessionDataHelper
    {
        /// <summary>
        /// Fills session with data needed for specified entity operations
        /// </summary>
        /// <param name="entityCode">Entity code</param>
        /// <param name="addEntryDelegate">Delegate for writing data to session object</param>
        void FillSession(EntityCode entityCode, Action<string, object> addEntryDelegate);
    }
}
