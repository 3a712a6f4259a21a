namespace SyncroKnightApp.Utilities.Managers
{
    using System.IO;
    using SyncroKnightApp.Properties;
    using SyncroKnightApp.UI;
    using SyncroKnightApp.Utilities.Managers.Transfer;

    /// <summary>
    /// Decides whether a file may be written over an existing target. With SyncBackupArchive on,
    /// the existing file is kept as a running copy ("a.txt" becomes "a_Copy1.txt", up to
    /// SyncBackupMaxRunningCopies copies) and the copy goes ahead; otherwise the newer file wins.
    /// </summary>
    public class ConflictResolution
    {
        public ConflictResolution(TransferManager owner)
        {
        }

        public bool handleConflict(FileInfo source, FileInfo existingTarget)
        {
            if (!Settings.Default.SyncBackupArchive)
            {
                return source.LastWriteTimeUtc > existingTarget.LastWriteTimeUtc;
            }
            int maxCopies = Settings.Default.SyncBackupMaxRunningCopies;
            if (maxCopies > 0)
            {
                // The oldest copy is dropped and each other copy moves up one number, so the
                // existing file can become copy 1.
                File.Delete(getCopyFullName(existingTarget, maxCopies));
                for (int i = maxCopies - 1; i > 0; i--)
                {
                    string copyFullName = getCopyFullName(existingTarget, i);
                    if (File.Exists(copyFullName))
                    {
                        File.Move(copyFullName, getCopyFullName(existingTarget, i + 1));
                    }
                }
                existingTarget.MoveTo(getCopyFullName(existingTarget, 1));
            }
            return true;
        }

        private static string getCopyFullName(FileInfo file, int number)
        {
            string name = Path.GetFileNameWithoutExtension(file.Name) + "_" + SyncroKnight.COPY_EXTENSION + number + file.Extension;
            return Path.Combine(file.DirectoryName, name);
        }
    }
}
