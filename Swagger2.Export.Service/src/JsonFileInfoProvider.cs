/*
 * Loads a JSON file once, at construction, and serves its Info section to callers. The path comes
 * from application settings, with "{ProjectDir}" replaced by the folder of the executing assembly.
 * A missing file or a failed read or parse is logged as a warning and leaves an empty data object,
 * so GetInfo returns null instead of throwing.
 */
namespace Swagger2.Export.Service
{
	using System;
	using System.IO;
	using System.Reflection;

	using ZALNETIA.Common.Contracts;

	using ServiceStack.Text;

	using Swagger2.Common.DTO;
	using Swagger2.Export.Contracts;
	using Swagger2.Export.Service.Properties;

	public class JsonFileInfoProvider : IInfoProvider
	{
		private readonly ILogger _logger;
		private readonly FileData _fileData;
		public JsonFileInfoProvider(ILogManager logManager)
		{
			_logger = logManager.GetLogger("JsonFileInfoProvider");
			// With the default setting, this resolves to swagger-info.json in the assembly's own
			// folder.
			var path = Settings.Default.JsonInfoDataFile.Replace("{ProjectDir}",
				Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			if (File.Exists(path))
			{
				try
				{
					var json = File.ReadAllText(path);
					_fileData = JsonSerializer.DeserializeFromString<FileData>(json);
				}
				catch (Exception ex)
				{
					_logger.Warn("Error while reading file {0}:\n{1}", path, ex.ToString());
					_fileData = new FileData();
				}
			}
			else
			{
				_logger.Warn("File not found: {0}", path);
				_fileData = new FileData();
			}
		}

		public Info GetInfo()
		{
			return _fileData.Info;
		}

		private class FileData
		{
			public Info Info { get; set; }

			public string Host { get; set; }

			public string BasePath { get; set; }

			public ExternalDocs ExternalDocs { get; set; }
		}
	}
}
