/*
 * Removes old files, and old folders left empty, from the Temp folder under an app's FEDir
 * registry path. The public method resolves that folder and hands it to a recursive walk. The walk
 * deletes files by creation age, logs per-folder counts, then descends into subfolders and removes
 * those that are old and empty.
 */
using BatchJobs.Manager;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BatchJobs
{
    public class DeleteTempFilesProcessor
    {
        private readonly INLogger _logger;

        public DeleteTempFilesProcessor(INLogger logger)
        {
            _logger = logger;
        }

        public void DeleteTempFiles(string appCode, string connectionString, int oldestThanInHours = 1)
        {
            _logger.LogDebug("The DeleteTempFiles job has started. AppCode: {0}, OldestThanInHours: {1}, ConnectionString: {2}.",
                             appCode, oldestThanInHours, connectionString.ClearConnectionString());

            var feDir = RegistryManager.GetInformationFromRegistry(appCode, "FEDir");
            // A blank or missing FEDir value stops the run with KeyNotFoundException, which the
            // calling job logs.
            if (string.IsNullOrWhiteSpace(feDir))
            {
                throw new KeyNotFoundException($"The {"FEDir"} key was not found.");
            }
            _logger.LogDebug("The value of the {0} parameter in the registry: {1}.",
                             "FEDir", feDir);

            // With FEDir set to C:\App, the folder cleaned is C:\App\Temp.
            var tempPath = $"{feDir}\\Temp";
            var folder = new DirectoryInfo(tempPath);

            DeleteFiles(folder, oldestThanInHours);
        }

        private void DeleteFiles(DirectoryInfo folder, int hour = 1)
        {
            var totalRemoved = 0;
            var totalProcessed = 0;
            foreach (FileInfo file in folder.GetFiles())
            {
                // Age is measured from creation time in local time. With a threshold of 1, a file
                // created 90 minutes ago (1.5 hours) is deleted, but one exactly an hour old is
                // kept.
                if ((DateTime.Now - file.CreationTime).TotalHours > hour)
                {
                    if (file.Exists)
                    {
                        try
                        {
                            file.Delete();
                            totalRemoved++;
                        }
                        catch (IOException ex)
                        {
                            _logger.LogDebug("Could not delete file '{0}': {1}.", file.FullName, ex.Message);
                        }
                    }
                }
                // Counts every file examined, whether deleted or not.
                totalProcessed++;
            }
            _logger.LogDebug("Folder: '{0}'. Total files processed: {1}. Total files removed: {2}.", folder.Name, totalProcessed, totalRemoved);
            foreach (DirectoryInfo subDirectory in folder.GetDirectories())
            {
                // Subfolders are cleaned first, so a folder emptied by this call can be removed in
                // the same pass if it is old enough.
                DeleteFiles(subDirectory, hour);
                if ((DateTime.Now - subDirectory.CreationTime).TotalHours > hour)
                {
                    // The delete is non-recursive, so only a folder with no remaining files or
                    // subfolders is removed.
                    if (!subDirectory.EnumerateFileSystemInfos().Any() && Directory.Exists(subDirectory.FullName))
                    {
                        try
                        {
                            Directory.Delete(subDirectory.FullName);
                        }
                        catch (IOException ex)
                        {
                            _logger.LogDebug("Could not delete folder '{0}': {1}.", subDirectory.FullName, ex.Message);
                        }
                    }
                }
            }
        }
    }
}
