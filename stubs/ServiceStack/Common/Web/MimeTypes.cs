// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Web, written from the callers.
using System;
using System.IO;

namespace ServiceStack.Common.Web
{
	/// <summary>Mime types, and the mime type of a file by its extension.</summary>
	public static class MimeTypes
	{
		public const string Html = "text/html";
		public const string Xml = "application/xml";
		public const string Json = "application/json";
		public const string Csv = "text/csv";
		public const string PlainText = "text/plain";
		public const string Binary = "application/octet-stream";

		/// <summary>Mime type by the file's extension; application/octet-stream when unknown.</summary>
		public static string GetMimeType(string fileNameOrExt)
		{
			if (string.IsNullOrEmpty(fileNameOrExt))
				throw new ArgumentNullException("fileNameOrExt");

			var ext = fileNameOrExt.Contains(".") ? Path.GetExtension(fileNameOrExt) : "." + fileNameOrExt;
			switch (ext.ToLowerInvariant())
			{
				case ".jpeg":
				case ".jpg":
					return "image/jpeg";
				case ".gif":
					return "image/gif";
				case ".png":
					return "image/png";
				case ".bmp":
					return "image/bmp";
				case ".tif":
				case ".tiff":
					return "image/tiff";
				case ".svg":
					return "image/svg+xml";
				case ".ico":
					return "image/x-icon";
				case ".htm":
				case ".html":
				case ".shtml":
					return Html;
				case ".css":
					return "text/css";
				case ".js":
					return "text/javascript";
				case ".json":
					return Json;
				case ".xml":
					return "text/xml";
				case ".csv":
					return Csv;
				case ".txt":
				case ".log":
					return PlainText;
				case ".pdf":
					return "application/pdf";
				case ".zip":
					return "application/zip";
				case ".doc":
					return "application/msword";
				case ".docx":
					return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
				case ".xls":
					return "application/vnd.ms-excel";
				case ".xlsx":
					return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
				case ".ppt":
					return "application/vnd.ms-powerpoint";
				case ".pptx":
					return "application/vnd.openxmlformats-officedocument.presentationml.presentation";
				case ".rtf":
					return "application/rtf";
				case ".mp3":
					return "audio/mpeg";
				case ".mp4":
					return "video/mp4";
				case ".avi":
					return "video/x-msvideo";
				// An unknown extension gives application/octet-stream in this stub, unlike
				// ServiceStack, whose GetMimeType returns "application/" followed by the
				// extension, so "file.abc" gives "application/abc" there.
				default:
					return Binary;
			}
		}
	}
}
