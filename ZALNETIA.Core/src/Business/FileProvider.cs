using System;
using System.IO;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Files in the file exchange folder of the application (the "FEDir" setting): each file is
    /// a zip archive (filezipname) holding the file under its own name (filename). Temporary files
    /// go to the "Temp" subfolder of FEDir.
    /// </summary>
    public class FileProvider : IFileProvider
    {
        private const string FEDirKey = "FEDir";
        private const string AlternateFileExchangeKey = "AlternateFileExchange";
        private const string TempFolder = "Temp";

        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly IZipProvider _zipProvider;

        public FileProvider(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider, IZipProvider zipProvider)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
            _zipProvider = zipProvider;
        }

        /// <summary>
        /// Read on each use from the app code's settings (or the shared server settings).
        /// </summary>
        public string FEDir
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_globalSettingsProvider.AppCode) ||
                    !_configProvider.TryGetValue(_globalSettingsProvider.AppCode, FEDirKey, out string feDir) ||
                    string.IsNullOrWhiteSpace(feDir))
                {
                    throw new InvalidOperationException("The file exchange folder (FEDir) is not configured.");
                }
                return feDir;
            }
        }

        /// <summary>
        /// True when the "AlternateFileExchange" setting is "true" or "1".
        /// </summary>
        public bool IsAlternateFileExchange
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_globalSettingsProvider.AppCode) ||
                    !_configProvider.TryGetValue(_globalSettingsProvider.AppCode, AlternateFileExchangeKey, out string value))
                {
                    return false;
                }
                return value == "1" || string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
            }
        }

        public string GetZipPath(string filezipname)
        {
            // Only the name is used, so a stored name cannot point outside the folder.
            return Path.Combine(FEDir, Path.GetFileName((filezipname ?? string.Empty).Replace('\\', '/')));
        }

        public Stream GetFile(string filename, string filezipname)
        {
            return _zipProvider.UnzipFile(GetZipPath(filezipname), filename);
        }

        public long GetFileSize(string filename, string filezipname)
        {
            return _zipProvider.GetFileSize(GetZipPath(filezipname), filename);
        }

        public void GetFileAndDoAction(string filename, string filezipname, Action<Stream> action)
        {
            _zipProvider.UnzipFileAndDoAction(GetZipPath(filezipname), filename, action);
        }

        public void Attach(Stream fileobj, string filename, string filezipname)
        {
            _zipProvider.ZipFile(fileobj, filename, GetZipPath(filezipname));
        }

        public void Remove(string fileNameZipped)
        {
            var path = GetZipPath(fileNameZipped);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public void AddTempFile(string fileName, Stream fileContent)
        {
            var path = GetTempPath(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var file = File.Create(path))
            {
                fileContent.CopyTo(file);
            }
        }

        public Stream ReadTempFile(string fileName)
        {
            return File.OpenRead(GetTempPath(fileName));
        }

        /// <summary>
        /// Copies the archive; an existing target is overwritten.
        /// </summary>
        public void CloneFile(string fileNameZipped, string newNameZipped)
        {
            File.Copy(GetZipPath(fileNameZipped), GetZipPath(newNameZipped), true);
        }

        /// <summary>
        /// Extracts the archive into Temp/&lt;guid&gt; of the file exchange folder.
        /// </summary>
        public Guid UnzipToTempDirectory(Stream stream)
        {
            var id = Guid.NewGuid();
            _zipProvider.UnzipToDirectory(stream, GetTempPath(id.ToString()));
            return id;
        }

        private string GetTempPath(string name)
        {
            return Path.Combine(FEDir, TempFolder, Path.GetFileName((name ?? string.Empty).Replace('\\', '/')));
        }
    }
}
