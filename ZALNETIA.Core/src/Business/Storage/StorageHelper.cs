using System.IO;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Storage;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Business.Storage.FileExchange;

namespace ZALNETIA.Core.Business.Storage
{
	/// <summary>
	/// Routes attachment files to their storage: the storage named by the attachment's StorageId
	/// (a Storages row, built by StorageFactory), or the file exchange folder (FEDir) of the
	/// application when the attachment has no storage.
	/// </summary>
	public class StorageHelper : IStorageHelper
	{
		private readonly IStorageManager _storageManager;
		private readonly IFileProvider _fileProvider;
		private readonly IStorageFactory _storageFactory = new StorageFactory();

		public StorageHelper(IStorageManager storageManager, IFileProvider fileProvider)
		{
			_storageManager = storageManager;
			_fileProvider = fileProvider;
		}

		public IFileStorage GetDefaultFileStorage()
		{
			return new FileExchangeStorage(new FileExchangeSettings { FEDir = _fileProvider.FEDir });
		}

		public IFileStorage GetFileStorage(string storageType, string settings)
		{
			return _storageFactory.GetFileStorage(storageType, settings);
		}

		public IFileStorage GetStorage(FileAttachment attachment)
		{
			var storage = _storageManager.GetStorage(attachment);
			if (storage == null)
			{
				return GetDefaultFileStorage();
			}

			var fileStorage = GetFileStorage(storage.Type, storage.Settings);
			if (fileStorage == null)
			{
				throw new InvalidDataException(string.Format("The storage '{0}' has the unknown type '{1}'.", storage.Name, storage.Type));
			}
			return fileStorage;
		}

		public IFileStorageInfo GetStorageInfo(IFileStorage storage, FileAttachment attachment)
		{
			return storage.CreateFileInfo(attachment.DeptId, attachment.ProjectId, attachment.EntityCode, attachment.FKId,
				attachment.FileName, attachment.FileNameZipped);
		}

		public bool IsStorageChangeNeeded(FileAttachment attachment1, FileAttachment attachment2)
		{
			return attachment1.StorageId != attachment2.StorageId;
		}

		public Stream GetFileFromStorage(FileAttachment attachment)
		{
			var storage = GetStorage(attachment);
			return storage.Get(GetStorageInfo(storage, attachment));
		}

		/// <summary>
		/// The file always goes in under a new storage name (a copy or a new revision must not
		/// overwrite the file it came from); the name is written back to FileNameZipped before the
		/// attachment row is saved.
		/// </summary>
		public void AddFileToStorage(FileAttachment attachment, Stream stream)
		{
			var storage = GetStorage(attachment);
			var info = storage.CreateFileInfo(attachment.DeptId, attachment.ProjectId, attachment.EntityCode, attachment.FKId,
				attachment.FileName, string.Empty);
			info = storage.Add(info, stream);
			attachment.FileNameZipped = info.FileNameZipped;
		}

		public void RemoveFileFromStorage(FileAttachment attachment)
		{
			var storage = GetStorage(attachment);
			var info = GetStorageInfo(storage, attachment);
			// A file that is already gone leaves nothing to remove.
			if (storage.Exists(info))
			{
				storage.Delete(info);
			}
		}

		public void UpdateFileInStorage(FileAttachment attachment, Stream stream)
		{
			var storage = GetStorage(attachment);
			var info = storage.Update(GetStorageInfo(storage, attachment), stream);
			attachment.FileNameZipped = info.FileNameZipped;
		}

		/// <summary>
		/// The file exchange name of a file, e.g. "Defect12-2001311015001-Plan_v002.zip".
		/// </summary>
		public string GenerateZippedName(string filename, int fkId, string entityCode, string revision = null)
		{
			var info = new FileExchangeInfo { FileName = filename };
			return info.GenerateFileNameZipped(FileExchangeInfo.GetFileZipFormat(entityCode, fkId), revision ?? string.Empty);
		}
	}
}
