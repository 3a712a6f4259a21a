/*
 * Keeps a per-plan transfer log as XML named after the plan, with a local copy under
 * NetworkMate.DirectoryTransferLogs and a remote copy in the plan's Full_Name_To directory.
 * saveLogFiles writes the local file and then calls the virtual sendSyncroLogFile to push the
 * remote copy. loadSycroLogFile fills a caller's SyncroNightFilesDS from either location, or
 * deletes the file it would read. setLogRowStatusPreAction marks rows PENDING in memory before a
 * run. Every path is built from planName and fullPathTo, and LogIOFTP replaces the remote steps by
 * overriding the virtual members.
 */
namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Xml;
    using FortitudeITUtilities;
    using SyncroKnightApp.UI;
    using static SyncroKnightApp.Utilities.DataSets.SyncroKnightDS;
    using SyncroKnightApp.Utilities.DataSets;
    using SyncroKnightApp.Utilities.Managers.Transfer;
    using LOG_LOAD_LOCATION = SyncroKnightApp.UI.SyncroKnight.LOG_LOAD_LOCATION;

    public class LogIO
    {
        /// <summary>
        /// Built as a TransferManagerBackup in the constructor and used here only by
        /// sendSyncroPlanList; its ENCRYPT_KEY is not set in this class.
        /// </summary>
        private TransferManager transferManager;
        protected string planName;
        /// <summary>
        /// The plan's Full_Name_To as given; unlike TransferManager's destination it never has
        /// Temp_Sub_Directory added, so the remote log and plan lists sit in the plan's destination
        /// outside any temporary subdirectory.
        /// </summary>
        private DirectoryInfo fullPathTo;

        public LogIO(SyncroKnightDataRow syncRow)
        {
            this.planName = syncRow.Plan_Name;
            this.fullPathTo = new DirectoryInfo(syncRow.Full_Name_To);
            this.transferManager = new TransferManagerBackup(syncRow);
        }

        /// <summary>
        /// The base remote location is fullPathTo joined with the log name; it is virtual so a
        /// subclass can fetch the file first and return a local path, which loadSycroLogFile then
        /// reads.
        /// </summary>
        protected virtual FileInfo getSycroLogRemoteFileFullName()
        {
            return new FileInfo(this.getSycroLogRemotePathFullName());
        }

        /// <summary>
        /// Writes the dataset straight to the remote path instead of copying the local file, so no
        /// encryption is applied; AcceptChanges runs first, which also marks every row Unchanged
        /// for the caller.
        /// </summary>
        public virtual void sendSyncroLogFile(SyncroNightFilesDS syncroKnightFileLogDS, bool clearFirst)
        {
            syncroKnightFileLogDS.AcceptChanges();
            FileInfo fullName = this.getSycroLogRemoteFileFullName();
            if (!fullName.Exists)
            {
                fullName.Create().Close();
            }
            syncroKnightFileLogDS.WriteXml(fullName.FullName);
        }

        /// <summary>
        /// For plan name "Nightly" this gives "Nightly.xml", the same file name used both locally
        /// and remotely.
        /// </summary>
        protected string getFileLogName()
        {
            return this.planName + ".xml";
        }

        protected FileInfo getSycroLogFileFullName()
        {
            return new FileInfo(this.getSycroLogPathFullName());
        }

        private string getSycroLogPathFullName()
        {
            return Path.Combine(NetworkMate.DirectoryTransferLogs, this.getFileLogName());
        }

        private string getSycroLogRemotePathFullName()
        {
            return Path.Combine(this.fullPathTo.FullName, this.getFileLogName());
        }

        /// <summary>
        /// The ref parameter lets a null dataset be replaced by a new one the caller sees; an
        /// existing dataset is cleared first, so a missing file leaves it empty rather than holding
        /// old rows. REMOTE goes through the virtual remote getter, while every other mode, DELETE
        /// included, uses the local path.
        /// </summary>
        public void loadSycroLogFile(ref SyncroNightFilesDS syncroKnightFileLogDS, LOG_LOAD_LOCATION logMode)
        {
            string syncroLogRemotePathFullName = null;
            if (logMode == LOG_LOAD_LOCATION.REMOTE)
            {
                syncroLogRemotePathFullName = this.getSycroLogRemoteFileFullName().FullName;
            }
            else
            {
                syncroLogRemotePathFullName = this.getSycroLogPathFullName();
            }
            FileInfo info = null;
            try
            {
                if (syncroKnightFileLogDS == null)
                {
                    syncroKnightFileLogDS = new SyncroNightFilesDS();
                }
                else
                {
                    syncroKnightFileLogDS.Clear();
                }
                info = new FileInfo(syncroLogRemotePathFullName);
                if (info.Exists)
                {
                    // DELETE removes the file and leaves the dataset empty, so the next save
                    // starts a new log.
                    if (logMode == LOG_LOAD_LOCATION.DELETE)
                    {
                        info.Delete();
                    }
                    else
                    {
                        StreamReader reader = new StreamReader(info.FullName);
                        // The reader is closed even when the XML is unreadable, so the catch below
                        // can delete the file.
                        try
                        {
                            syncroKnightFileLogDS.ReadXml(reader);
                        }
                        finally
                        {
                            reader.Close();
                            reader.Dispose();
                        }
                    }
                }
            }
            catch (XmlException exception1)
            {
                // A log that is not valid XML is reported and then deleted, so later loads start
                // from an empty log instead of failing each time; the null check covers a failure
                // before info is set.
                FortitudeITUtilities.AppMate.HandleException(exception1);
                if (info != null)
                {
                    info.Delete();
                }
            }
            catch (Exception exception)
            {
                // Any other failure, such as an I/O error, is only reported, and the dataset is
                // left as it was at that point.
                FortitudeITUtilities.AppMate.HandleException(exception);
            }
        }

        /// <summary>
        /// With clearFirst only the local log file is deleted, and nothing is written or sent.
        /// Otherwise the log is written only when either table has rows, so an empty dataset never
        /// overwrites an existing log.
        /// </summary>
        public void saveLogFiles(SyncroNightFilesDS syncroKnightFileLogDS, bool clearFirst)
        {
            if (clearFirst)
            {
                FileInfo info = this.getSycroLogFileFullName();
                if (info.Exists)
                {
                    info.Delete();
                }
            }
            else
            {
                bool flag = false;
                if ((syncroKnightFileLogDS.SyncroKnightLogDirectory != null) && (syncroKnightFileLogDS.SyncroKnightLogDirectory.Rows.Count > 0))
                {
                    flag = true;
                }
                else if ((syncroKnightFileLogDS.SyncroKnightFiles != null) && (syncroKnightFileLogDS.SyncroKnightFiles.Rows.Count > 0))
                {
                    flag = true;
                }
                if (flag)
                {
                    Console.WriteLine("trying to write - " + clearFirst.ToString());
                    string syncroLogPathFullName = this.getSycroLogPathFullName();
                    NetworkMate.checkCreateDirectory(new FileInfo(syncroLogPathFullName), false);
                    // Passing false for append truncates an existing log, so the file holds only
                    // this dataset.
                    StreamWriter writer = new StreamWriter(syncroLogPathFullName, false);
                    try
                    {
                        syncroKnightFileLogDS.WriteXml(writer);
                    }
                    finally
                    {
                        writer.Close();
                        writer.Dispose();
                    }
                    // Pushes the remote copy after the local write succeeds; clearFirst is always
                    // false on this path, so the delete step in LogIOFTP's override is not taken
                    // here.
                    this.sendSyncroLogFile(syncroKnightFileLogDS, clearFirst);
                }
            }
        }

        /// <summary>
        /// Resets statuses to PENDING before a run. FILES resets only the listed files and their
        /// directories, DIRECTORY resets only the listed directories and their files, and any other
        /// mode except NONE resets every row.
        /// </summary>
        public void setLogRowStatusPreAction(ref SyncroNightFilesDS syncroKnightFileLogDS, SYNCData.TRANSFER_MODE transferMode, object filterList)
        {
            try
            {
                // flag means fall back to resetting every row: FILES and DIRECTORY clear it for a
                // targeted pass, other modes keep it, and an exception in the targeted pass sets
                // it again.
                bool flag = true;
                try
                {
                    if (transferMode == SYNCData.TRANSFER_MODE.FILES)
                    {
                        // A filterList that is not an ArrayList gives null here, and FILES then
                        // resets nothing because flag is cleared on the next line.
                        ArrayList list = filterList as ArrayList;
                        flag = false;
                        ArrayList list2 = new ArrayList();
                        if ((list != null) && (syncroKnightFileLogDS != null) && (syncroKnightFileLogDS.SyncroKnightFiles != null))
                        {
                            foreach (object obj2 in list)
                            {
                                FileInfo info = obj2 as FileInfo;
                                // Rows are found by their Full_Name_From key, and files not in the
                                // log are skipped. Each matched file's Directory value is
                                // collected once, e.g. three files in C:\A give a single entry.
                                SyncroNightFilesDS.SyncroKnightFilesRow row = syncroKnightFileLogDS.SyncroKnightFiles.FindByFull_Name_From(info.FullName);
                                if (row != null)
                                {
                                    row.Status = TransferManager.TRANSFER_STATUS.PENDING.ToString();
                                    if (!list2.Contains(row.Directory))
                                    {
                                        list2.Add(row.Directory);
                                    }
                                }
                            }
                            if ((list2 != null) && (syncroKnightFileLogDS != null) && (syncroKnightFileLogDS.SyncroKnightLogDirectory != null))
                            {
                                foreach (object obj3 in list2)
                                {
                                    // Directory rows get PENDING and a File_Errors count of 0, so
                                    // errors counted in an earlier run do not carry into the new
                                    // one.
                                    SyncroNightFilesDS.SyncroKnightLogDirectoryRow row2 = syncroKnightFileLogDS.SyncroKnightLogDirectory.FindByDirectory(obj3.ToString());
                                    if (row2 != null)
                                    {
                                        row2.Status = TransferManager.TRANSFER_STATUS.PENDING.ToString();
                                        row2.File_Errors = 0;
                                    }
                                }
                            }
                        }
                    }
                    else if (transferMode == SYNCData.TRANSFER_MODE.DIRECTORY)
                    {
                        // Expects a DirectoryInfo[]; any other type resets nothing.
                        DirectoryInfo[] infoArray = filterList as DirectoryInfo[];
                        flag = false;
                        if ((infoArray != null) && (syncroKnightFileLogDS != null))
                        {
                            foreach (DirectoryInfo info2 in infoArray)
                            {
                                if (syncroKnightFileLogDS.SyncroKnightLogDirectory != null)
                                {
                                    // Directories are matched by an exact FullName, so the filter
                                    // must use the same form as the stored Directory values.
                                    SyncroNightFilesDS.SyncroKnightLogDirectoryRow row3 = syncroKnightFileLogDS.SyncroKnightLogDirectory.FindByDirectory(info2.FullName);
                                    if (row3 != null)
                                    {
                                        row3.Status = TransferManager.TRANSFER_STATUS.PENDING.ToString();
                                        row3.File_Errors = 0;
                                    }
                                }
                                if (syncroKnightFileLogDS.SyncroKnightFiles != null)
                                {
                                    // Single quotes are doubled as the DataTable filter syntax
                                    // requires, e.g. C:\Bob's becomes [Directory] = 'C:\Bob''s';
                                    // only files whose Directory equals that path match, not files
                                    // in its subfolders.
                                    DataRow[] rowArray = syncroKnightFileLogDS.SyncroKnightFiles.Select("[Directory] = '" + info2.FullName.Replace("'", "''") + "'");
                                    if (rowArray != null)
                                    {
                                        foreach (DataRow row4 in rowArray)
                                        {
                                            SyncroNightFilesDS.SyncroKnightFilesRow row5 = (SyncroNightFilesDS.SyncroKnightFilesRow)row4;
                                            row5.Status = TransferManager.TRANSFER_STATUS.PENDING.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    FortitudeITUtilities.AppMate.HandleException(exception);
                    flag = true;
                }
                if (flag)
                {
                    // NONE skips the fallback as well, so in that mode statuses are never changed.
                    if (transferMode != SYNCData.TRANSFER_MODE.NONE)
                    {
                        string str = TransferManager.TRANSFER_STATUS.PENDING.ToString();
                        if ((syncroKnightFileLogDS != null) && (syncroKnightFileLogDS.SyncroKnightLogDirectory != null))
                        {
                            foreach (SyncroNightFilesDS.SyncroKnightLogDirectoryRow row6 in syncroKnightFileLogDS.SyncroKnightLogDirectory.Rows)
                            {
                                row6.File_Errors = 0;
                                row6.Status = str;
                            }
                        }
                        if ((syncroKnightFileLogDS != null) && (syncroKnightFileLogDS.SyncroKnightFiles != null))
                        {
                            foreach (SyncroNightFilesDS.SyncroKnightFilesRow row7 in syncroKnightFileLogDS.SyncroKnightFiles.Rows)
                            {
                                row7.Status = str;
                            }
                        }
                    }
                }
            }
            catch (InvalidOperationException invalidOperationException)
            {
                // The inner catch takes every error of the targeted pass, so this only sees an
                // InvalidOperationException from the full reset; it empties the whole in-memory
                // dataset and leaves the file on disk untouched.
                syncroKnightFileLogDS.Clear();
                FortitudeITUtilities.AppMate.WriteLine("InvalidOperationException occured while trying to prepend log file ---DELETING...", "ERROR");
                FortitudeITUtilities.AppMate.HandleException(invalidOperationException);
            }
            catch (Exception exception2)
            {
                FortitudeITUtilities.AppMate.HandleException(exception2);
            }
        }

        /// <summary>
        /// Copies the plan list and FTP list files into fullPathTo under their own names through
        /// the Backup manager's CopyTo, which encrypts only when that manager's ENCRYPT_KEY is set.
        /// </summary>
        public virtual void sendSyncroPlanList()
        {
            FileInfo fiFrom = new FileInfo(NetworkMate.FullPathSyncListPlanList);
            FileInfo info2 = new FileInfo(NetworkMate.FullPathSyncListFTPList);
            string fullNameTo = Path.Combine(this.fullPathTo.FullName, fiFrom.Name);
            string newPath = Path.Combine(this.fullPathTo.FullName, info2.Name);
            transferManager.CopyTo(fiFrom, fullNameTo);
            transferManager.CopyTo(info2, newPath);
        }
    }
}
