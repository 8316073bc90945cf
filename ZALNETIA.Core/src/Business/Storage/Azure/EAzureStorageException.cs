/*
 * Exception type for the Azure blob store, derived from the SDK's StorageException so callers
 * catching that type also catch these. The static factories supply fixed messages for a missing
 * blob, an existing blob, and an unsupported info object.
 */
using Microsoft.WindowsAzure.Storage;

namespace ZALNETIA.Core.Business.Storage.Azure
{
    class EAzureStorageException : StorageException
    {
        internal EAzureStorageException()
        {
        }

        internal EAzureStorageException(string message) : base(message)
        {
        }

        internal static EAzureStorageException BlobNotExist()
        {
            return new EAzureStorageException("Blob with this name does not exist.");
        }

        internal static EAzureStorageException BlobAlreadyExist()
        {
            return new EAzureStorageException("Blob with this name is already exist.");
        }

        internal static EAzureStorageException InvalidStorageInfo()
        {
            return new EAzureStorageException("Unsupported File Storage Info object.");
        }
    }
}
