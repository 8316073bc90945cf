/*
 * Contract for getting file storage from a type name and settings string.
 */
using ZALNETIA.Core.Contracts.Business.Storage;

namespace ZALNETIA.Core.Contracts.Business
{
    public interface IStorageFactory
    {
        /// <summary>
        /// The interface fixes no format for either string.
        /// </summary>
        IFileStorage GetFileStorage(string storageType, string settings);
    }
}
