using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Common
{
    /// <summary>
    /// Maps MIME types to file extensions, e.g. for images embedded as data URIs
    /// (data:image/png;base64,...) that are stored as file attachments.
    /// </summary>
    public static class MimeTypesHelper
    {
        // Extension (without dot) -> MIME type. The first extension listed for a MIME type is the
        // one returned by GetExtension.
        private static readonly KeyValuePair<string, string>[] ExtensionToMimeType =
        {
            new KeyValuePair<string, string>("png", "image/png"),
            new KeyValuePair<string, string>("jpg", "image/jpeg"),
            new KeyValuePair<string, string>("jpeg", "image/jpeg"),
            new KeyValuePair<string, string>("jpg", "image/jpg"),
            new KeyValuePair<string, string>("jpg", "image/pjpeg"),
            new KeyValuePair<string, string>("gif", "image/gif"),
            new KeyValuePair<string, string>("bmp", "image/bmp"),
            new KeyValuePair<string, string>("bmp", "image/x-ms-bmp"),
            new KeyValuePair<string, string>("tif", "image/tiff"),
            new KeyValuePair<string, string>("tiff", "image/tiff"),
            new KeyValuePair<string, string>("ico", "image/x-icon"),
            new KeyValuePair<string, string>("ico", "image/vnd.microsoft.icon"),
            new KeyValuePair<string, string>("svg", "image/svg+xml"),
            new KeyValuePair<string, string>("webp", "image/webp"),
            new KeyValuePair<string, string>("txt", "text/plain"),
            new KeyValuePair<string, string>("htm", "text/html"),
            new KeyValuePair<string, string>("html", "text/html"),
            new KeyValuePair<string, string>("css", "text/css"),
            new KeyValuePair<string, string>("csv", "text/csv"),
            new KeyValuePair<string, string>("xml", "text/xml"),
            new KeyValuePair<string, string>("xml", "application/xml"),
            new KeyValuePair<string, string>("js", "application/javascript"),
            new KeyValuePair<string, string>("json", "application/json"),
            new KeyValuePair<string, string>("pdf", "application/pdf"),
            new KeyValuePair<string, string>("zip", "application/zip"),
            new KeyValuePair<string, string>("doc", "application/msword"),
            new KeyValuePair<string, string>("docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"),
            new KeyValuePair<string, string>("xls", "application/vnd.ms-excel"),
            new KeyValuePair<string, string>("xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"),
            new KeyValuePair<string, string>("ppt", "application/vnd.ms-powerpoint"),
            new KeyValuePair<string, string>("pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation"),
            new KeyValuePair<string, string>("bin", "application/octet-stream"),
        };

        /// <summary>
        /// Returns the file extension for a MIME type, e.g. "image/png" -> ".png" (withDot) or "png".
        /// A MIME type not in the map yields its subtype ("image/heic" -> ".heic", "+xml" and similar
        /// suffixes dropped); null or empty input yields an empty string.
        /// </summary>
        public static string GetExtension(string mimeType, bool withDot)
        {
            if (string.IsNullOrWhiteSpace(mimeType))
            {
                return string.Empty;
            }

            // Parameters such as "; charset=utf-8" are not part of the type.
            var type = mimeType.Split(';')[0].Trim().ToLowerInvariant();

            var extension = ExtensionToMimeType
                .Where(x => x.Value == type)
                .Select(x => x.Key)
                .FirstOrDefault();

            if (extension == null)
            {
                var slash = type.IndexOf('/');
                extension = slash >= 0 ? type.Substring(slash + 1) : type;
                var plus = extension.IndexOf('+');
                if (plus > 0)
                {
                    extension = extension.Substring(0, plus);
                }
                if (extension.StartsWith("x-", StringComparison.Ordinal) && extension.Length > 2)
                {
                    extension = extension.Substring(2);
                }
            }

            return withDot ? "." + extension : extension;
        }
    }
}
