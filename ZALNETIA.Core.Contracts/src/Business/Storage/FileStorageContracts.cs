using System;
using System.IO;

namespace ZALNETIA.Core.Contracts.Business.Storage
{
    ///<summary>Service providing storage of files with support of versions</summary>
    public interface IFileStorage
    {
        /// <summary>
        /// Creates default storage-specific info for attachment. It is required to locate file in the storage. 
        /// You can update it using storage-specific interface <see cref="IFileStorageInfo"/>.
        /// </summary>
        /// <param name="deptId"></param>
        /// <param name="projId"></param>
        /// <param name="entityCode"></param>
        /// <param name="entityId"></param>
        /// <param name="fileName"></param>
        /// <param name="fileNameZipped"></param>
        /// <returns>Storage info.</returns>
        IFileStorageInfo CreateFileInfo(int deptId, int projId, string entityCode, int entityId, string fileName, string fileNameZipped = "");


        /// <summary>Check if file exists in the storage</summary>
        bool Exists(IFileStorageInfo info);

        /// <summary>Get the contents of the attached file</summary>
        Stream Get(IFileStorageInfo info);

        /// <summary>Get size of the file</summary>
        long GetSize(IFileStorageInfo info);

        /// <summary>Add the contents of the attached file</summary>
        IFileStorageInfo Add(IFileStorageInfo info, Stream stream);
        /// <summary>Delete the file</summary>
        void Delete(IFileStorageInfo info);
        /// <summary>Update the contents of the attached file</summary>
        IFileStorageInfo Update(IFileStorageInfo info, Stream stream);
    }

    ///<summary>Storage that supports additional operations for management and maintenance purposes</summary>
    public interface IFileStorageEx : IFileStorage
    {
        /// <summary>Remove all file versions from the storage folder</summary>
        /// <param name="from"></param>
        void RemoveSnapshots(DateTime from);

        /// <summary>
        /// Collects storage statistics for a department, optionally limited to one storage. The
        /// Get*Count and Get*Size methods report those statistics.
        /// </summary>
        void CalculateStats(int deptId, int? storageId = null);
        long GetFileCount();
        long GetFileSize();
        long GetSnapshotCount();
        long GetSnapshotSize();
    }

    ///<summary>Storage providing direct links to file content on behalf of client</summary>
    public interface ILinkFileStorage : IFileStorage
    {

        /// <summary>Get direct link to the attached file</summary>
        string CreateLink(IFileStorageInfo info);

        /// <summary>Get direct link to the attached file with custom expiration time</summary>
        string CreateLink(IFileStorageInfo info, TimeSpan lifeTime);
    }

    ///<summary>Storage-specific key for accessing files in the storage</summary>
    public interface IFileStorageInfo
    {
        ///<summary>Original file name</summary>
        string FileName { get; }
        ///<summary>Validated parameter of file identification, if it's required by storage specific</summary>
        string FileNameZipped { get; }
    }
}
