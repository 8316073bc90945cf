/*
 * Wraps an injected IZipProvider so COM callers can add one file to an archive, list its entries
 * and extract entries into a folder. An Unzip call with an empty entry name gets the names from
 * Files and calls itself once per name. Each named extraction first checks through IsInsideFolder
 * that the combined target path stays under the destination folder. It then creates any missing
 * directory and copies the entry's stream into a new file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ZALNETIA.Core.Contracts.Business;

namespace Lorbevel.Zip
{
    [ComVisible(true)]
    public class ZipManager : IZipManager
    {
        private readonly IZipProvider _zipProvider;

        public ZipManager(IZipProvider zipProvider)
        {
            _zipProvider = zipProvider;
        }

        public void Zip(string archive, string fileName, string password, int compression)
        {
            using (var fileReadStream = File.OpenRead(fileName))
            {
                // Only the bare file name is passed as the entry name, so C:\data\a.txt is given
                // as a.txt.
                _zipProvider.ZipFile(fileReadStream, Path.GetFileName(fileName), archive, password, compression);
                fileReadStream.Flush();
            }
        }

        public void Unzip(string archive, string fileName, string path, string password)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                var files = Files(archive, password);
                foreach (var file in files)
                {
                    Unzip(archive, file, path, password);
                }
                return;
            }

            var filePath = Path.Combine(path, fileName);
            if (!IsInsideFolder(path, filePath))
            {
                throw new InvalidDataException("The archive entry '" + fileName + "' would be extracted outside the target folder.");
            }
            var directory = Path.GetDirectoryName(filePath);
            if (directory != null && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // File.Create truncates an existing file at the target, so an earlier copy is
            // overwritten.
            using (var outputStream = File.Create(filePath))
            {
                _zipProvider.UnzipFileAndDoAction(archive, fileName, stream => stream.CopyTo(outputStream), password);
                outputStream.Flush();
            }
        }

        public string[] Files(string archive, string password)
        {
            return _zipProvider.Files(archive, password);
        }

        private static bool IsInsideFolder(string folder, string filePath)
        {
            // An empty or null folder is resolved as the current directory.
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling such as C:\out2 from prefix-matching the base
            // C:\out.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
