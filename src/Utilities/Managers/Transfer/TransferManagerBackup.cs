namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text.RegularExpressions;
    using SyncroKnightApp.Utilities.DataSets;
    using LOG_LOAD_LOCATION = SyncroKnightApp.UI.SyncroKnight.LOG_LOAD_LOCATION;

    /// <summary>
    /// Backs up each file under the destination at its whole original path, e.g. "C:\Data\a.txt"
    /// to "&lt;To&gt;\C_\Data\a.txt", encrypted when ENCRYPT_KEY is set, and restores it from
    /// there to its original path.
    /// </summary>
    public class TransferManagerBackup : TransferManager
    {
        public TransferManagerBackup(SyncroKnightDS.SyncroKnightDataRow planRow) : base(planRow)
        {
        }

        public override void setTempMoveMode()
        {
            TransferMode = TRANSFER_MODE.MOVE.ToString();
        }

        protected override string getConvertedFullName(FileInfo foundFile)
        {
            return Path.Combine(diSYNCTo.FullName, getConvertedDriveNamePath(foundFile.FullName));
        }

        protected override string getRevertedConvertedFullName(string foundFile)
        {
            // The destination folder is taken off the front, leaving e.g. "C_\Data\a.txt".
            string converted = Regex.Replace(foundFile, "^" + Regex.Escape(diSYNCTo.FullName), "");
            converted = converted.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return getRevertedConvertedDriveNamePath(converted);
        }

        public override void transferFile(ref SYNCResultFileData fileResultData, FileInfo foundFile)
        {
            // Reading the size also fixes the FileInfo's data, so the log can still read it after
            // a move has taken the file away.
            fileResultData.fileSize = foundFile.Length;
            if (isExcluded(foundFile))
            {
                fileResultData.transferResult = TRANSFER_RESULT.EXCLUDED;
                fileResultData.convertedFileFullName = foundFile.FullName;
                return;
            }
            string toFullName = getConvertedFullName(foundFile);
            bool copyToDirectory = true;
            checkFileDirectoryExists(foundFile, toFullName, ref copyToDirectory);
            if (copyToDirectory)
            {
                if (TransferMode == TRANSFER_MODE.MOVE.ToString())
                {
                    // A plain move fails on an existing target, so a target the conflict rule let
                    // through is removed first. A new FileInfo is moved so foundFile keeps the
                    // source path the log is keyed on.
                    File.Delete(toFullName);
                    MoveTo(new FileInfo(foundFile.FullName), toFullName);
                }
                else
                {
                    CopyTo(foundFile, toFullName);
                }
                fileResultData.transferResult = TRANSFER_RESULT.TRANSFERRED;
            }
            else
            {
                fileResultData.transferResult = TRANSFER_RESULT.EXISTS;
            }
            fileResultData.convertedFileFullName = toFullName;
        }

        /// <summary>
        /// Lists the copies to restore as full names under the destination: from the plan's log
        /// when it has one, else every file under the destination that belongs to the plan's
        /// source folder.
        /// </summary>
        public override ArrayList getFileListToRestore(SyncroKnightDS.SyncroKnightDataRow planRow)
        {
            ArrayList fileList = getFileListToRestoreFromLogFile(new LogIO(planRow));
            if (fileList != null)
            {
                return fileList;
            }
            fileList = new ArrayList();
            if (diSYNCTo.Exists)
            {
                foreach (FileInfo file in diSYNCTo.GetFiles("*", SearchOption.AllDirectories))
                {
                    // Skips the log and plan lists kept in the destination root and the copies of
                    // other plans sharing the destination.
                    if (getRevertedConvertedFullName(file.FullName).StartsWith(diSYNCFrom.FullName))
                    {
                        fileList.Add(file.FullName);
                    }
                }
            }
            return fileList;
        }

        /// <summary>
        /// Returns the "Full Name To" of every file the log shows as copied or already there, from
        /// the local log or else the one at the destination; null when neither lists any.
        /// </summary>
        protected ArrayList getFileListToRestoreFromLogFile(LogIO logIO)
        {
            SyncroNightFilesDS logDS = null;
            ArrayList fileList = new ArrayList();
            foreach (LOG_LOAD_LOCATION location in new LOG_LOAD_LOCATION[] { LOG_LOAD_LOCATION.LOCAL, LOG_LOAD_LOCATION.REMOTE })
            {
                logIO.loadSycroLogFile(ref logDS, location);
                foreach (SyncroNightFilesDS.SyncroKnightFilesRow row in logDS.SyncroKnightFiles.Rows)
                {
                    if (!row.IsFull_Name_ToNull() && !row.IsResultNull() &&
                        (row.Result == TRANSFER_RESULT.TRANSFERRED.ToString() || row.Result == TRANSFER_RESULT.EXISTS.ToString()))
                    {
                        fileList.Add(row.Full_Name_To);
                    }
                }
                if (fileList.Count > 0)
                {
                    return fileList;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes a copy's full name under the destination (string) or the original file (FileInfo,
        /// as "Restore Selected Files" passes the log rows) and writes it back to the original
        /// path, decrypted when ENCRYPT_KEY is set.
        /// </summary>
        public override FileInfo restoreFile(ref SYNCResultFileData fileResultData, object foundFile)
        {
            FileInfo restoreTarget = foundFile as FileInfo;
            string sourceFullName;
            if (restoreTarget != null)
            {
                sourceFullName = getConvertedFullName(restoreTarget);
            }
            else if (foundFile is string)
            {
                sourceFullName = (string)foundFile;
                restoreTarget = new FileInfo(getRevertedConvertedFullName(sourceFullName));
            }
            else
            {
                throw new Exception("Unknown file type");
            }
            setRestoreFileToFrom(ref fileResultData, restoreTarget, sourceFullName);
            if (!restoreTarget.Directory.Exists)
            {
                restoreTarget.Directory.Create();
            }
            restoreCopy(sourceFullName, restoreTarget.FullName);
            restoreTarget.Refresh();
            fileResultData.transferResult = TRANSFER_RESULT.TRANSFERRED;
            return restoreTarget;
        }

        /// <summary>
        /// Brings one copy back from the destination, decrypted when ENCRYPT_KEY is set.
        /// </summary>
        protected virtual void restoreCopy(string sourceFullName, string targetFullName)
        {
            CopyFrom(new FileInfo(sourceFullName), targetFullName);
        }

        /// <summary>
        /// Fills the result before the copy, so it describes the file even if the copy throws:
        /// the restored file stands where the log keys it, the copy as its "Full Name To".
        /// </summary>
        protected void setRestoreFileToFrom(ref SYNCResultFileData fileResultData, FileInfo restoreTarget, string sourceFullName)
        {
            fileResultData.transferedFile = restoreTarget;
            fileResultData.convertedFileFullName = sourceFullName;
        }
    }
}
