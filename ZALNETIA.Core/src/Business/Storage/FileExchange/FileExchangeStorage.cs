using System;
using System.IO;
using System.Linq;
using ZALNETIA.Core.Contracts.Business.Storage;

namespace ZALNETIA.Core.Business.Storage.FileExchange
{
	/// <summary>
	/// Attachment storage in a folder of the server (the file exchange). Each file is kept as a
	/// zip archive named by FileNameZipped that holds one entry, the original file name.
	/// </summary>
	public class FileExchangeStorage : IFileStorage
	{
		private readonly ZipManager _zipManager = new ZipManager();

		internal FileExchangeStorage(FileExchangeSettings settings)
		{
			if (settings == null || string.IsNullOrWhiteSpace(settings.FEDir))
			{
				throw new ArgumentException("The file exchange folder (FEDir) is not set for the storage.");
			}
			FEDir = settings.FEDir;
		}

		internal static string StorageType
		{
			get
			{
				return "FileExchange";
			}
		}

		public string FEDir { get; private set; }

		/// <summary>
		/// A blank fileNameZipped gets a new generated name.
		/// </summary>
		public IFileStorageInfo CreateFileInfo(int deptId, int projId, string entityCode, int entityId, string fileName, string fileNameZipped = "")
		{
			var info = new FileExchangeInfo { FileName = fileName, FileNameZipped = fileNameZipped };
			if (string.IsNullOrWhiteSpace(fileNameZipped))
			{
				info.GenerateFileNameZipped(FileExchangeInfo.GetFileZipFormat(entityCode, entityId));
			}
			return info;
		}

		public bool Exists(IFileStorageInfo info)
		{
			return File.Exists(GetPath(info));
		}

		public Stream Get(IFileStorageInfo info)
		{
			var path = GetExistingPath(info);
			return _zipManager.UnzipFile(path, GetEntryName(path, info));
		}

		public long GetSize(IFileStorageInfo info)
		{
			var path = GetExistingPath(info);
			return _zipManager.GetFileSize(path, GetEntryName(path, info));
		}

		public IFileStorageInfo Add(IFileStorageInfo info, Stream stream)
		{
			var path = GetPath(info);
			if (File.Exists(path))
			{
				throw new IOException(string.Format("The file '{0}' already exists in the file exchange.", info.FileNameZipped));
			}
			_zipManager.ZipFile(stream, GetEntryFileName(info), path);
			return info;
		}

		public void Delete(IFileStorageInfo info)
		{
			File.Delete(GetExistingPath(info));
		}

		/// <summary>
		/// The new archive is written beside the old one and then takes its place, so a failed
		/// write leaves the old content.
		/// </summary>
		public IFileStorageInfo Update(IFileStorageInfo info, Stream stream)
		{
			var path = GetExistingPath(info);
			var newPath = path + ".new";
			if (File.Exists(newPath))
			{
				File.Delete(newPath);
			}
			_zipManager.ZipFile(stream, GetEntryFileName(info), newPath);
			File.Delete(path);
			File.Move(newPath, path);
			return info;
		}

		private string GetPath(IFileStorageInfo info)
		{
			if (info == null || string.IsNullOrWhiteSpace(info.FileNameZipped))
			{
				throw new ArgumentException("The zipped file name of the attachment is empty.");
			}
			// Only the name is used, so a stored name cannot point outside the folder.
			return Path.Combine(FEDir, Path.GetFileName(info.FileNameZipped.Replace('\\', '/')));
		}

		private string GetExistingPath(IFileStorageInfo info)
		{
			var path = GetPath(info);
			if (!File.Exists(path))
			{
				throw new FileNotFoundException(string.Format("The file '{0}' does not exist in the file exchange.", info.FileNameZipped));
			}
			return path;
		}

		private static string GetEntryFileName(IFileStorageInfo info)
		{
			return string.IsNullOrWhiteSpace(info.FileName) ? Path.GetFileNameWithoutExtension(info.FileNameZipped) : info.FileName;
		}

		/// <summary>
		/// An archive with a single entry is read whatever the entry is called (older archives
		/// were made from the file as named on disk).
		/// </summary>
		private string GetEntryName(string path, IFileStorageInfo info)
		{
			var files = _zipManager.Files(path);
			if (files.Length == 1)
			{
				return files[0];
			}
			return files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), GetEntryFileName(info), StringComparison.OrdinalIgnoreCase)) ?? GetEntryFileName(info);
		}
	}
}
