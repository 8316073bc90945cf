/*
 * Resolves storage: a nullable target id per department, or an attachment's Storage.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IStorageManager
    {
        int? GetTargetStorageId(int deptId);
        Storage GetStorage(FileAttachment attachment);
    }
}
