/*
 * Storage abstraction for files named by a plain filename together with a zipped name. It reads
 * stored files, gives their size, attaches, removes and clones them, keeps temporary files, and
 * unpacks a stream into a temp directory identified by the returned Guid.
 */
using System;
using System.IO;

namespace ZALNETIA.Common.Contracts
{
    public interface IFileProvider
    {
        Stream GetFile(string filename, string filezipname);
        long GetFileSize(string filename, string filezipname);
        void GetFileAndDoAction(string filename, string filezipname, Action<Stream> action);
        void Attach(Stream fileobj, string filename, string filezipname);
        void Remove(string fileNameZipped);
        void AddTempFile(string fileName, Stream fileContent);
        Stream ReadTempFile(string fileName);
        void CloneFile(string fileNameZipped, string newNameZipped);
        Guid UnzipToTempDirectory(Stream stream);
        string GetZipPath(string filezipname);

        bool IsAlternateFileExchange { get; }

        string FEDir { get; }
    }
}
