/*
 * Opens a zip archive and unpacks every entry into a target folder, silently overwriting existing
 * files and pausing briefly after each entry.
 */
using System.Threading;
using Ionic.Zip;

namespace lorleRia
{
    public class ZipManager
    {
    
        public ZipManager()
        {

        }
        
        // Extracts the Zip archive
        public static void ExtractArchive(string zipFilename, string ExtractDir)
        {
            var MyZip = ZipFile.Read(zipFilename);
            foreach (var e in MyZip)
            {
                e.Extract(ExtractDir, ExtractExistingFileAction.OverwriteSilently);
                Thread.Sleep(50);
            }
        }
    }
}
