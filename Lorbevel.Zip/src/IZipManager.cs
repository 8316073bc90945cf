/*
 * COM-visible contract for adding a file to an archive, extracting entries to a folder and listing
 * entry names, each call taking a password.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.Zip
{
    [Guid("1CE7F1BB-0175-4306-B122-93FEF81DBF33")]
    [ComVisible(true)]
    public interface IZipManager
    {
        void Zip(string archive, string fileName, string password, int compression);
        void Unzip(string archive, string fileName, string path, string password);
        string[] Files(string archive, string password);
    }
}
