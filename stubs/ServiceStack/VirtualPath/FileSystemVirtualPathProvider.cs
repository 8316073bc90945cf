// Stands in for ServiceStack v3 (not served): ServiceStack.VirtualPath, written from the callers.
using System;
using System.IO;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.VirtualPath
{
	/// <summary>Files (views, static content) under a root folder, addressed by virtual paths.</summary>
	public interface IVirtualPathProvider
	{
		string RootPath { get; }

		bool FileExists(string virtualPath);

		/// <summary>Full path of the file, or null when it does not exist.</summary>
		string GetFilePath(string virtualPath);

		string ReadAllText(string virtualPath);
	}

	/// <summary>Virtual paths mapped onto a folder of the file system.</summary>
	public class FileSystemVirtualPathProvider : IVirtualPathProvider
	{
		public FileSystemVirtualPathProvider(IAppHost appHost, string rootDirectoryPath)
		{
			AppHost = appHost;
			RootPath = rootDirectoryPath ?? AppDomain.CurrentDomain.BaseDirectory;
		}

		public IAppHost AppHost { get; private set; }

		public string RootPath { get; private set; }

		private string Combine(string virtualPath)
		{
			var relative = (virtualPath ?? string.Empty).TrimStart('~').TrimStart('/', '\\').Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
			return Path.Combine(RootPath, relative);
		}

		public bool FileExists(string virtualPath)
		{
			return File.Exists(Combine(virtualPath));
		}

		public string GetFilePath(string virtualPath)
		{
			var path = Combine(virtualPath);
			return File.Exists(path) ? path : null;
		}

		public string ReadAllText(string virtualPath)
		{
			var path = GetFilePath(virtualPath);
			return path == null ? null : File.ReadAllText(path);
		}
	}
}
