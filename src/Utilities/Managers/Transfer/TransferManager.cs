/*
 * Abstract base for moving one plan's files from its source directory to its destination;
 * subclasses add the actual transfer, restore and name-conversion steps. The constructor sets the
 * shared state: the plan row, the source and destination directories (the destination nested under
 * Temp_Sub_Directory when one is set) and a ConflictResolution bound to this manager. The base
 * supplies drive checks that write their errors onto the plan row, extension exclusion from
 * application settings, static copy helpers, and instance copy and move helpers that encrypt or
 * decrypt when ENCRYPT_KEY is set. It also provides path conversions that turn an absolute source
 * path into a relative one under the destination, and back.
 */
namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using FortitudeITUtilities;
    using SyncroKnightApp.Utilities;
    using static SyncroKnightApp.Utilities.DataSets.SyncroKnightDS;
    using SyncroKnightApp.Utilities.Managers;
    using SyncroKnightApp.Utilities.Managers.Transfer;
    using SyncroKnightApp.Properties;

    public abstract class TransferManager
    {
        /// <summary>
        /// When null, every copy and move is plain; when set, CopyTo and MoveTo encrypt with it and
        /// CopyFrom decrypts with it through EncryptOMatic.
        /// </summary>
        public string ENCRYPT_KEY;
        /// <summary>
        /// Created last in the constructor with this manager; consulted by checkFileDirectoryExists
        /// only when the target file already exists.
        /// </summary>
        private ConflictResolution conflictResolution;
        protected SyncroKnightDataRow planRow;
        protected DirectoryInfo diSYNCFrom;
        protected DirectoryInfo diSYNCTo;
        protected string TransferMode = null;
        private System.ComponentModel.EventHandlerList Events = new EventHandlerList();

        public enum TRANSFER_MODE
        {
            MOVE,
            COPY,
            RESTORE,
            NONE,
            DIRECTORY,
            OVERWRITE,
            UNKNOWN
        }

        /// <summary>
        /// LogIO stores these names as text in the log's Status columns, so renaming a member
        /// changes the text written to logs and no longer matches what older logs hold.
        /// </summary>
        public enum TRANSFER_STATUS
        {
            PENDING,
            WORKING,
            COMPLETED,
            ERROR,
            EXCLUDED,
            NONE
        }

        public enum TRANSFER_RESULT
        {
            TRANSFERRED,
            EXISTS,
            ERROR,
            SCANNED,
            EXCLUDED
        }

        /// <summary>
        /// diSYNCTo is first the plan's Full_Name_To and is then replaced by
        /// getDefaultSubDirectory, so subclasses see the nested destination.
        /// </summary>
        public TransferManager(SyncroKnightDataRow planRow)
        {
            this.planRow = planRow;
            this.diSYNCFrom = new DirectoryInfo(planRow.Full_Name_From);
            this.diSYNCTo = new DirectoryInfo(planRow.Full_Name_To);
            this.getDefaultSubDirectory(planRow);
            this.conflictResolution = new ConflictResolution(this);
        }

        /// <summary>
        /// Only a non-null Temp_Sub_Directory changes the destination, e.g. D:\Backup with Run1
        /// becomes D:\Backup\Run1; the IsTemp_Sub_DirectoryNull check comes first because reading a
        /// null column of a typed row throws.
        /// </summary>
        private void getDefaultSubDirectory(SyncroKnightDataRow planRow)
        {
            if (planRow.IsTemp_Sub_DirectoryNull() == false)
            {
                this.diSYNCTo = new DirectoryInfo(Path.Combine(planRow.Full_Name_To, planRow.Temp_Sub_Directory));
            }
        }

        /// <summary>
        /// Each destination type supplies these members; the result data is passed by ref, so an
        /// implementation can replace the caller's instance.
        /// </summary>
        public abstract ArrayList getFileListToRestore(SyncroKnightDataRow planRow);

        public abstract void transferFile(ref SYNCResultFileData fileResultData, FileInfo foundFile);

        public abstract FileInfo restoreFile(ref SYNCResultFileData fileResultData, object foundFile);

        protected abstract string getConvertedFullName(FileInfo foundFile);

        protected abstract string getRevertedConvertedFullName(string foundFile);

        public abstract void setTempMoveMode();

        /// <summary>
        /// Adds a newline before its text only when message already holds text, and marks both
        /// source drive columns of the plan row with the error; a ready drive leaves message and
        /// the column errors as they were.
        /// </summary>
        private bool isDriveFromReady(ref string message)
        {
            bool driveReady = NetworkMate.isDriveReady(this.planRow.Full_Name_From);
            if (!driveReady)
            {
                if ((message != null) && (message.Length > 0))
                {
                    message = message + Environment.NewLine;
                }
                string str = "Drive From: " + this.planRow.Drive_From + " is not ready.";
                this.planRow.SetColumnError("Drive From", str);
                this.planRow.SetColumnError("Drive Type From", str);
                message = message + str;
            }
            return driveReady;
        }

        /// <summary>
        /// Same check as the source side, but for Full_Name_To, and virtual, so a subclass can
        /// judge the destination another way.
        /// </summary>
        protected virtual bool isDriveToReady(ref string message)
        {
            bool driveReady = NetworkMate.isDriveReady(this.planRow.Full_Name_To);
            if (!driveReady)
            {
                if ((message != null) && (message.Length > 0))
                {
                    message = message + Environment.NewLine;
                }
                string str = "Drive To: " + this.planRow.Drive_To + " is not ready.";
                this.planRow.SetColumnError("Drive To", str);
                this.planRow.SetColumnError("Drive Type To", str);
                message = message + str;
            }
            return driveReady;
        }

        /// <summary>
        /// Both checks run before the results are combined, so message collects the errors for both
        /// drives, e.g. "Drive From: X is not ready." and "Drive To: Y is not ready." on two lines;
        /// RowError is set on failure and cleared to null on success.
        /// </summary>
        public bool areDrivesReady(ref string message)
        {
            bool flag = this.isDriveFromReady(ref message);
            bool flag2 = this.isDriveToReady(ref message);
            bool flag3 = flag2 && flag;
            if (!flag3)
            {
                this.planRow.RowError = "Both drives must be ready";
                return flag3;
            }
            this.planRow.RowError = null;
            return flag3;
        }

        /// <summary>
        /// Returns true at the first settings entry that matches; an empty ExcludedExtensions list
        /// excludes nothing.
        /// </summary>
        protected bool isExcluded(FileInfo tentativeTransferFI)
        {
            foreach (string str in Settings.Default.ExcludedExtensions)
            {
                if (this.isExcluded(tentativeTransferFI, str))
                {
                    return true;
                }
            }
            return false;
        }

        private bool isExcluded(FileInfo fi, string excludedExtension)
        {
            // Each entry is used as regex text anchored at the end and matched without regard to
            // case against Extension, which includes the leading dot; entries are not escaped, so
            // "bak" matches ".BAK" and also ".xbak", and a "." in an entry matches any character.
            if (!Regex.IsMatch(fi.Extension, excludedExtension + "$", RegexOptions.IgnoreCase))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the target exists, copyToDirectory takes ConflictResolution's answer for the source
        /// and target; otherwise the target's folder is created and copyToDirectory keeps the value
        /// the caller set. Errors are passed on to the caller.
        /// </summary>
        protected virtual void checkFileDirectoryExists(FileInfo foundFile, string copiedToFullName, ref bool copyToDirectory)
        {
            FileInfo fi = null;
            try
            {
                fi = new FileInfo(copiedToFullName);
                if (fi.Exists)
                {
                    copyToDirectory = this.conflictResolution.handleConflict(foundFile, fi);
                }
                else
                {
                    DirectoryInfo directory = fi.Directory;
                    if (!directory.Exists)
                    {
                        directory.Create();
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                fi = null;
            }
        }

        public static byte[] GetFileData(FileInfo fiFrom)
        {
            return GetFileData(fiFrom.FullName);
        }

        /// <summary>
        /// Reads the whole file into one array; a length above Int32.MaxValue makes Convert.ToInt32
        /// throw OverflowException, so such files cannot pass through here. The reader and stream
        /// are closed in finally whether or not the read succeeds.
        /// </summary>
        public static byte[] GetFileData(string fullName)
        {
            FileStream input = null;
            BinaryReader reader = null;
            try
            {
                input = new FileStream(fullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                long length = input.Length;
                // FileShare.Read keeps other processes from writing while the file is read; a
                // Lock call is left out, as Mono refuses it on a read-only stream.
                reader = new BinaryReader(input);
                return reader.ReadBytes(Convert.ToInt32(length));
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (input != null)
                {
                    input.Close();
                    input.Dispose();
                }
            }
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one, so the target ends up
        /// holding exactly data; the writer is flushed before both objects are closed.
        /// </summary>
        public static void WriteFileData(byte[] data, string fullNameTo)
        {
            FileStream output = null;
            BinaryWriter writer = null;
            try
            {
                FileMode mode = FileMode.Create;
                output = new FileStream(fullNameTo, mode, FileAccess.Write, FileShare.Write);
                output.Lock(0L, output.Length);
                writer = new BinaryWriter(output);
                writer.Write(data);
                writer.Flush();
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (output != null)
                {
                    output.Close();
                    output.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the file through a buffer, so a plain copy of 2 GB or more is not read into one
        /// array; the target is replaced as WriteFileData replaces it.
        /// </summary>
        public static void CopyFileData(FileInfo fiFrom, string fullNameTo)
        {
            using (FileStream input = new FileStream(fiFrom.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream output = new FileStream(fullNameTo, FileMode.Create, FileAccess.Write, FileShare.Write))
            {
                // Stream.CopyTo reads input in chunks until its end, and the using blocks close
                // both streams even when the copy throws.
                input.CopyTo(output);
            }
        }

        /// <summary>
        /// The source file stays in place in both branches; only the encrypting branch goes through
        /// GetFileData.
        /// </summary>
        public void CopyTo(FileInfo fiFrom, string fullNameTo)
        {
            try
            {
                if (this.ENCRYPT_KEY != null)
                {
                    // Encryption reads the source fully before writing, so the whole file is held
                    // in memory.
                    EncryptOMatic.EncryptFile(GetFileData(fiFrom), fullNameTo, this.ENCRYPT_KEY);
                }
                else
                {
                    CopyFileData(fiFrom, fullNameTo);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Reverse of CopyTo: with a key the source is decrypted into fullNameTo, otherwise it is
        /// copied as is, so the same key must be set as when the file was written.
        /// </summary>
        public void CopyFrom(FileInfo fiFrom, string fullNameTo)
        {
            try
            {
                if (this.ENCRYPT_KEY != null)
                {
                    EncryptOMatic.DecryptFile(fiFrom.FullName, fullNameTo, this.ENCRYPT_KEY);
                }
                else
                {
                    CopyFileData(fiFrom, fullNameTo);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// With a key, the source is deleted only after EncryptFile returns, so a failed encryption
        /// leaves it in place; without a key FileInfo.MoveTo renames it, which throws if fullNameTo
        /// already exists.
        /// </summary>
        public void MoveTo(FileInfo fiFrom, string fullNameTo)
        {
            try
            {
                if (this.ENCRYPT_KEY != null)
                {
                    EncryptOMatic.EncryptFile(fiFrom.FullName, fullNameTo, this.ENCRYPT_KEY);
                    fiFrom.Delete();
                }
                else
                {
                    fiFrom.MoveTo(fullNameTo);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Undoes getConvertedDriveNamePath(string). The UNC token is tested first and turns back
        /// into a leading backslash, e.g. UNCPATH_\srv\share\a becomes \\srv\share\a.
        /// </summary>
        protected string getRevertedConvertedDriveNamePath(string fullName)
        {
            string str = null;
            if (Regex.IsMatch(fullName, "^UNCPATH_"))
            {
                return Regex.Replace(fullName, "^UNCPATH_", @"\");
            }
            // Turns a leading drive token back into a drive, e.g. "C_\Data" into "C:\Data", or the
            // root token back into the root, e.g. "_/home/a" into "/home/a".
            if (fullName.StartsWith("_" + Path.DirectorySeparatorChar)) return fullName.Substring(1);
            return Regex.Replace(fullName, @"^([A-Za-z]{1})_", "$1:");
        }

        /// <summary>
        /// Gives the file's path relative to diFrom, e.g. diFrom C:\Src and file C:\Src\a\b.txt
        /// give a\b.txt, and a file directly in C:\Src gives b.txt; folders are matched by an exact
        /// FullName string comparison.
        /// </summary>
        protected string getConvertedDriveNamePath(DirectoryInfo diFrom, FileInfo file)
        {
            DirectoryInfo parent = file.Directory;
            string path = "";
            string fullName = parent.FullName;

            // Walks up from the file's folder to diFrom, putting each name in front, so the result
            // is the path relative to diFrom; if diFrom is not an ancestor it runs to the root.
            while (parent != null)
            {
                if (parent.FullName != diFrom.FullName)
                {
                    path = Path.Combine(parent.Name, path);
                    parent = parent.Parent;
                }
                else
                {
                    break;
                }
            }
            return Path.Combine(path, file.Name);
        }

        public static string getConvertedDriveNamePath(string fullName)
        {
            if (NetworkMate.isNetworkPath(fullName))
            {
                return getConvertedDriveNamePathUNC(fullName);
            }
            DirectoryInfo info = new DirectoryInfo(fullName);
            string pattern = "^" + Regex.Escape(info.Root.Name);
            // Replaces the drive root with a folder token, e.g. "C:\Data\a.txt" becomes
            // "C_\Data\a.txt" and "/home/a.txt" becomes "_/home/a.txt", so a whole path can be
            // nested under the destination.
            string str = fullName[0].ToString().TrimStart(Path.DirectorySeparatorChar) + "_";
            // Removing the escaped root, e.g. C:\ from C:\Data\a.txt, keeps the remainder
            // relative; a rooted second part would make Path.Combine return that part alone and
            // drop the drive token.
            string str3 = Regex.Replace(fullName, pattern, "");
            string str4 = Path.Combine(str, str3);
            return str4;
        }

        /// <summary>
        /// Only the first of the two leading backslashes is replaced, e.g. \\srv\share\a becomes
        /// UNCPATH_\srv\share\a, and the revert adds that one backslash back.
        /// </summary>
        private static string getConvertedDriveNamePathUNC(string fullName)
        {
            string str = "UNCPATH_";
            string str3 = Regex.Replace(fullName, @"^\\", str);
            return str3;
        }

        /// <summary>
        /// Adds Temp_Prepend_File_Name in front of the file name in the same folder, e.g. bak_ and
        /// D:\T\a.txt give D:\T\bak_a.txt; a null or empty prefix leaves the path unchanged.
        /// </summary>
        protected void getConvertedFullNamePrpended(ref string existingFullPath)
        {
            if ((!this.planRow.IsTemp_Prepend_File_NameNull() && (this.planRow.Temp_Prepend_File_Name != null)) && (this.planRow.Temp_Prepend_File_Name.Length > 0))
            {
                FileInfo info = new FileInfo(existingFullPath);
                string str = this.planRow.Temp_Prepend_File_Name;
                string fileName = str + info.Name;
                existingFullPath = Path.Combine(info.Directory.FullName, fileName);
            }
        }

        /// <summary>
        /// Same prefix rule as the string overload, but it replaces the caller's FileInfo with a
        /// new one for the renamed path.
        /// </summary>
        protected void getConvertedFullNamePrpended(ref FileInfo existingFile)
        {
            if ((!this.planRow.IsTemp_Prepend_File_NameNull() && (this.planRow.Temp_Prepend_File_Name != null)) && (this.planRow.Temp_Prepend_File_Name.Length > 0))
            {
                string str = this.planRow.Temp_Prepend_File_Name;
                string str2 = str + existingFile.Name;
                existingFile = new FileInfo(Path.Combine(existingFile.Directory.FullName, str2));
            }
        }
    }
}
