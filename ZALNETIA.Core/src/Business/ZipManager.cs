using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Ionic.Zlib;

using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Zip archives on disk. A password, when given, encrypts the entries that are added and is
    /// needed to read them back; zipLevel is the compression level 0 (store) to 9 (best).
    /// </summary>
    public class ZipManager : IZipProvider
    {
        public void UnzipToDirectory(Stream stream, string destination)
        {
            Directory.CreateDirectory(destination);
            using (var zip = Ionic.Zip.ZipFile.Read(stream))
            {
                zip.ExtractAll(destination, ExtractExistingFileAction.OverwriteSilently);
            }
        }

        /// <summary>
        /// The entry is copied into memory, so the returned stream does not keep the archive open.
        /// </summary>
        public Stream UnzipFile(string fileNameZipped, string fileName, string password = null)
        {
            var result = new MemoryStream();
            UnzipFileAndDoAction(fileNameZipped, fileName, stream => stream.CopyTo(result), password);
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        public long GetFileSize(string fileNameZipped, string fileName, string password = null)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(fileNameZipped))
            {
                return GetEntry(zip, fileNameZipped, fileName).UncompressedSize;
            }
        }

        public void UnzipFileAndDoAction(string fileNameZipped, string fileName, Action<Stream> action, string password = null)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(fileNameZipped))
            {
                var entry = GetEntry(zip, fileNameZipped, fileName);
                using (var stream = string.IsNullOrEmpty(password) ? entry.OpenReader() : entry.OpenReader(password))
                {
                    action(stream);
                }
            }
        }

        public void ZipFile(string fullFileName, string fullZippedFileName, string password = null, int zipLevel = 4)
        {
            ZipFiles(new[] { fullFileName }, fullZippedFileName, password, zipLevel);
        }

        /// <summary>
        /// The stream is read from its current position; an existing entry of the same name is
        /// replaced and other entries of the archive are kept.
        /// </summary>
        public void ZipFile(Stream fileStream, string strFileName, string fullZippedFileName, string password = null, int zipLevel = 4)
        {
            using (var zip = OpenForWrite(fullZippedFileName, password, zipLevel))
            {
                string entryName = Path.GetFileName(strFileName);
                if (zip.ContainsEntry(entryName))
                {
                    zip.RemoveEntry(entryName);
                }
                // Written through a delegate so the caller's stream stays open after Save. DotNetZip
                // calls it again (storing) when deflating makes the entry bigger, so a seekable stream
                // is rewound to where the caller left it for every pass.
                var start = fileStream.CanSeek ? fileStream.Position : -1;
                zip.AddEntry(entryName, (name, output) => { if (start >= 0) fileStream.Position = start; fileStream.CopyTo(output); });
                zip.Save(fullZippedFileName);
            }
        }

        public string[] Files(string fileNameZipped, string password = null)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(fileNameZipped))
            {
                return zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).ToArray();
            }
        }

        /// <summary>
        /// Each file goes in under its own name, without folders.
        /// </summary>
        public void ZipFiles(IEnumerable<string> fullFileName, string fullZippedFileName, string password = null, int zipLevel = 4)
        {
            using (var zip = OpenForWrite(fullZippedFileName, password, zipLevel))
            {
                foreach (var file in fullFileName)
                {
                    zip.UpdateFile(file, string.Empty);
                }
                zip.Save(fullZippedFileName);
            }
        }

        private static Ionic.Zip.ZipFile OpenForWrite(string fullZippedFileName, string password, int zipLevel)
        {
            var directory = Path.GetDirectoryName(fullZippedFileName);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            var zip = File.Exists(fullZippedFileName) ? Ionic.Zip.ZipFile.Read(fullZippedFileName) : new Ionic.Zip.ZipFile();
            zip.CompressionLevel = (CompressionLevel)Math.Max(0, Math.Min(9, zipLevel));
            zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
            if (!string.IsNullOrEmpty(password))
            {
                zip.Password = password;
            }
            return zip;
        }

        /// <summary>
        /// Entry names are matched without case and without folders, as the archives hold one level.
        /// </summary>
        private static ZipEntry GetEntry(Ionic.Zip.ZipFile zip, string fileNameZipped, string fileName)
        {
            var entry = zip[fileName] ?? zip.Entries.FirstOrDefault(e =>
                string.Equals(Path.GetFileName(e.FileName), Path.GetFileName(fileName), StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                throw new FileNotFoundException(string.Format("The file '{0}' was not found in the archive '{1}'.", fileName, Path.GetFileName(fileNameZipped)));
            }
            return entry;
        }
    }
}
