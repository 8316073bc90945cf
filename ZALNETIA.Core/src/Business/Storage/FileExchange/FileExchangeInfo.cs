using System;
using System.IO;
using System.Text;
using ZALNETIA.Core.Contracts.Business.Storage;

namespace ZALNETIA.Core.Business.Storage.FileExchange
{
	/// <summary>
	/// An attachment in the file exchange folder: the zip archive FileNameZipped holding the entry
	/// FileName.
	/// </summary>
	class FileExchangeInfo : IFileStorageInfo, IFileExchangeInfo
	{
		public string FileName { get; set; }
		public string FileNameZipped { get; set; }

		/// <summary>
		/// The format of the zipped names, e.g. "Defect12-{0}1-{1}{2}.zip" for entity code "Defect"
		/// and id 12, where {0} is the time (yyMMddHHmmss), {1} the file name without extension
		/// and {2} the revision. This follows the names the file exchange has always used
		/// ("Attach12-2001311015001-Plan.zip").
		/// </summary>
		public static string GetFileZipFormat(string entityCode, int entityId)
		{
			return EscapeFormat(CleanName(entityCode) + entityId) + "-{0}1-{1}{2}.zip";
		}

		/// <summary>
		/// Sets and returns FileNameZipped. Spaces and characters that are not safe in file names
		/// are left out or replaced by "_".
		/// </summary>
		public string GenerateFileNameZipped(string fileZipFormat, string revision = "")
		{
			var name = CleanName(Path.GetFileNameWithoutExtension(FileName ?? string.Empty));
			FileNameZipped = string.Format(fileZipFormat, DateTime.Now.ToString("yyMMddHHmmss"), name, CleanName(revision ?? string.Empty));
			return FileNameZipped;
		}

		private static string CleanName(string value)
		{
			var builder = new StringBuilder();
			foreach (var c in value ?? string.Empty)
			{
				if (char.IsWhiteSpace(c))
				{
					continue;
				}
				builder.Append(c < 128 && (char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.') ? c : '_');
			}
			return builder.ToString();
		}

		private static string EscapeFormat(string value)
		{
			return value.Replace("{", "{{").Replace("}", "}}");
		}
	}
}
