/*
 * Wraps the Windows WinINet FTP functions to keep one FTP session and move files between local
 * paths and a remote folder tree kept under a plan root directory. The session is three native
 * handles: an internet handle, a connection handle, and one slot for an open remote file or
 * directory search. createRemoteConnection with an address must run first. It stores the
 * credentials, opens the handles, enters or creates the initial directory, records the server's
 * current directory as rootPlanDirectory and sets SESSION_ACTIVE. File operations then point the
 * remote working directory at the plan root or at a mirror of the local folder chain, and act on
 * the bare file name. Opening a file for writing, and asking the server for its current directory,
 * both reconnect with the stored credentials a limited number of times. They share one attempt
 * counter. The handles are released on reconnect, on a failed connect, and by Dispose or the
 * finalizer.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using FortitudeITUtilities;

namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    /// <summary>
    /// The attribute lets calls into the native functions declared below skip the runtime's
    /// security stack walk. All instance state is shared by every method: the handles, the stored
    /// credentials, the plan root, the attempt counter and the server-side current directory.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    class FTPMate : IDisposable
    {
        // Wininet
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static internal extern IntPtr FtpFindFirstFile(
            IntPtr hConnect,
            string lpszSearchFile,
            ref WIN32_FIND_DATA lpFindFileData,
            int dwFlags,
            int dwContext
        );
        /// <summary>
        /// Renames a file on the server; names without a path are taken relative to the
        /// connection's current directory.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool FtpRenameFile(
            IntPtr hConnect,
            string lpszExistingFile,
            string lpszNewFile
        );
        /// <summary>
        /// Returns false when no entries are left, which is what ends both listing loops.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static internal extern bool InternetFindNextFile(
            IntPtr hFindFile,
            ref WIN32_FIND_DATA lpFindFileData
        );
        /// <summary>
        /// Returns 0 (ERROR_SUCCESS) when the machine may try to connect; createRemoteConnection
        /// treats any other value as "no internet connection".
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int InternetAttemptConnect(int dwReserved);
        /// <summary>
        /// Downloads a remote file to a local path; with fFailIfExists false an existing local file
        /// is replaced.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool FtpGetFile (
            IntPtr hConnect,
            string lpszRemoteFile,
            string lpszNewFile,
            bool fFailIfExists,
            FileAttributes dwFlagsAndAttributes,
            int dwFlags,
            int dwContext
        );
        /// <summary>
        /// Uploads a local file under a new name in the connection's current directory.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool FtpPutFile (
            IntPtr hConnect,
            string lpszLocalFile,
            string lpszNewRemoteFile,
            int dwFlags,
            int dwContext
        );
        /// <summary>
        /// Deletes a file; a bare name is resolved against the connection's current directory.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern  bool FtpDeleteFile(
            IntPtr hConnect,
            string lpszFileName
        );
        /// <summary>
        /// Writes bytes to a handle from FtpOpenFile and reports through the ref argument how many
        /// were written.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool InternetWriteFile (
            IntPtr hConnect,
            Byte[] data,
            int dwNumberOfBytesToWrite,
            ref int lpdwNumberOfBytesWritten
        );
        /// <summary>
        /// Reads up to the requested count into the buffer; success with zero bytes read means the
        /// end of the file.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool InternetReadFile(
            IntPtr hConnect,
            byte[] data,
            int dwNumberOfBytesToRead,
            ref int lpdwNumberOfBytesWritten
        );
        /// <summary>
        /// EntryPoint maps this second managed name to the same native InternetGetConnectedState.
        /// This one records the last error; the plain declaration further down does not.
        /// </summary>
        [DllImport("WININET", EntryPoint = "InternetGetConnectedState", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool InternetGetConnectedStateWithError(
            ref uint ulFlags,
            uint ulReserved
        );
        /// <summary>
        /// Creates the root WinINet handle that every connection handle below is opened from.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern IntPtr InternetOpen(
            string lpszAgent,
            int dwAccessType,
            string lpszProxyName,
            string lpszProxyBypass,
            int dwFlags
        );
        /// <summary>
        /// Opens a remote file for reading or writing. While the handle is open the connection
        /// carries only that transfer, so callers close it before issuing any other FTP command.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern IntPtr FtpOpenFile(
            IntPtr hConnect,
            string lpszFileName,
            uint dwAccess,
            uint dwFlags,
            uint dwContext_unused_by_me
        );
        /// <summary>
        /// Closes any WinINet handle: search, file, connection or root.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool InternetCloseHandle(
            IntPtr hInternet
        );
        /// <summary>
        /// Opens the connection handle used by every FTP call; user name and password are sent at
        /// this point.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern IntPtr InternetConnect(
            IntPtr hInternet,
            string lpszServerName,
            int nServerPort,
            string lpszUsername,
            string lpszPassword,
            int dwService,
            int dwFlags,
            int dwContext
        );
        /// <summary>
        /// Returns false when the directory cannot be entered; several callers read false as
        /// "folder does not exist yet".
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool FtpSetCurrentDirectory(
            IntPtr hConnect,
            string lpszDirectory
        );
        /// <summary>
        /// The size goes in as the buffer's capacity in characters and comes back updated by the
        /// call.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool FtpGetCurrentDirectory(
            IntPtr hConnect,
            [MarshalAs(UnmanagedType.LPTStr)]
            StringBuilder buffer,
            ref int lpdwCurrentDirectory
        );
        /// <summary>
        /// Copies the server's last text response into the buffer; bufferLength goes in as the
        /// capacity.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool InternetGetLastResponseInfo(
            out int error,
            [MarshalAs(UnmanagedType.LPTStr)]
            StringBuilder buffer,
            ref int bufferLength
        );
        /// <summary>
        /// Creates one directory, relative to the current directory unless given a full path.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool FtpCreateDirectory(
            IntPtr hConnect,
            string lpszDirectory
        );
        /// <summary>
        /// Same native function as InternetGetConnectedStateWithError, but without recording the
        /// last error.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        public static extern bool InternetGetConnectedState(
            ref uint ulFlags,
            uint ulReserved
        );
        // KERNEL

        [DllImport("KERNEL32", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool FileTimeToSystemTime(
            ref FILE_TIME lpFileTime,
            ref  SYSTEM_TIME lpSystemTime
        );
        /// <summary>
        /// Called with 0 before each connect, so a later GetLastError reflects only that attempt.
        /// </summary>
        [DllImport("KERNEL32", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint SetLastError(uint uiErrorCode);
        /// <summary>
        /// Read by getLastErrorDetails before any other native call can overwrite the thread's last
        /// error.
        /// </summary>
        [DllImport("KERNEL32", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetLastError();

        /// <summary>
        /// Native FILETIME layout: two 32-bit halves of one 64-bit count of 100-nanosecond
        /// intervals since 1601 UTC.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct FILE_TIME
        {
            internal int dwLowDateTime;
            internal int dwHighDateTime;
        }

        /// <summary>
        /// Native SYSTEMTIME layout, the calendar form that FileTimeToSystemTime fills from a
        /// FILE_TIME.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct SYSTEM_TIME
        {
            internal ushort wYear;
            internal ushort wMonth;
            internal ushort wDayOfWeek;
            internal ushort wDay;
            internal ushort wHour;
            internal ushort wMinute;
            internal ushort wSecond;
            internal ushort wMilliseconds;
        }
        /// <summary>
        /// Native find-data layout. Each of the three file times is flattened into a low/high int
        /// pair, so no nested struct is needed. The size is split into high and low 32-bit words:
        /// high 1 and low 0 mean 4,294,967,296 bytes.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct WIN32_FIND_DATA
        {
            /// <summary>
            /// Bit flags of the entry; only the directory bit is read, in isDirectory.
            /// </summary>
            internal int dwFileAttributes;
            internal int ftCreationTime_dwLowDateTime;
            internal int ftCreationTime_dwHighDateTime;
            internal int ftLastAccessTime_dwLowDateTime;
            internal int ftLastAccessTime_dwHighDateTime;
            internal int ftLastWriteTime_dwLowDateTime;
            internal int ftLastWriteTime_dwHighDateTime;
            internal int nFileSizeHigh;
            internal int nFileSizeLow;
            internal int dwReserved0;
            internal int dwReserved1;
            /// <summary>
            /// Marshalled as an inline buffer of 260 characters (MAX_PATH), the entry's name as the
            /// server listed it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string cFileName; 		// Pathname
            /// <summary>
            /// Inline buffer of 14 characters for the short 8.3 form of the name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            internal string cAlternateFileName;
        }
        /// <summary>
        /// Directory bit of dwFileAttributes, tested by isDirectory.
        /// </summary>
        const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        const int FILE_ATTRIBUTE_FILE = 0x00000080;
        /// <summary>
        /// Public constant for callers; the session's own port starts at 21 and is replaced by
        /// whatever createRemoteConnection receives.
        /// </summary>
        public const uint DEFAULT_FTP_PORT = 21;

        /// <summary>
        /// Caps how many reconnects one failing open or directory query may trigger before an
        /// exception ends the transfer.
        /// </summary>
        private const int MAX_CONNECTION_ATTEMPTS = 2; //maximum number of consecutive internet atempts
        /// <summary>
        /// Shared retry counter. It is raised by the reconnect branches of
        /// writeEncryptedFileDirectory and getCurrentDirectory. It is set back to 0 whenever
        /// getCurrentDirectory succeeds, and whenever either method throws.
        /// </summary>
        private int CONNECTION_ATTEMPTS;
        /// <summary>
        /// Port passed to InternetConnect; createRemoteConnection with arguments overwrites it
        /// before connecting.
        /// </summary>
        private int port = 21;
        
        /// <summary>
        /// Capacity in characters of the buffer used to read the server's current directory.
        /// </summary>
        const int MAX_PATH = 260;
        /// <summary>
        /// Used as the FtpOpenFile flags when reading, so the file's bytes arrive unchanged.
        /// </summary>
        const int INTERNET_FLAG_TRANSFER_BINARY = 0x00000002;
        /// <summary>
        /// GENERIC_WRITE and GENERIC_READ are the access values given to FtpOpenFile for writing
        /// and for reading.
        /// </summary>
        const uint GENERIC_WRITE = 0x40000000;
        const uint GENERIC_READ = 0x80000000;
        /// <summary>
        /// Used as the FtpOpenFile flags when writing.
        /// </summary>
        const int INTERNET_FLAG_NEED_FILE = 0x00000010;

        /// <summary>
        /// Chunk size for InternetReadFile. A 1000-byte file takes reads of 268, 268, 268 and 196
        /// bytes, then a fifth read returning 0 ends the loop.
        /// </summary>
        const int FTP_FUNCTIONS_BUFFER_SIZE = 268;
        const int FTP_TRANSFER_TYPE_BINARY = 0x00000002;
        const int ERROR_SUCCESS = 0;
        /// <summary>
        /// Makes InternetOpen connect directly, with no proxy.
        /// </summary>
        const int INTERNET_OPEN_TYPE_DIRECT = 1;
        /// <summary>
        /// Makes InternetConnect open an FTP session.
        /// </summary>
        const int INTERNET_SERVICE_FTP = 1;


        /// <summary>
        /// Keeps Dispose from closing the handles twice.
        /// </summary>
        private bool isDisposed = false;
        /// <summary>
        /// Set true only at the very end of a successful createRemoteConnection, and cleared by
        /// closePointerHandles. Most operations throw "Not Connected" while it is false.
        /// </summary>
        public bool SESSION_ACTIVE = false;
        /// <summary>
        /// address, userName and password are kept so a reconnect can open a new session without
        /// the caller.
        /// </summary>
        private string address = null;
        private string userName = null;
        private string password = null;

        /// <summary>
        /// Root WinINet handle; connectionHandle is opened from it, so it is closed last.
        /// </summary>
        private IntPtr internetHandle = IntPtr.Zero;
        private IntPtr connectionHandle = IntPtr.Zero;
        /// <summary>
        /// One slot for either a file handle from FtpOpenFile or a search handle from
        /// FtpFindFirstFile. The connection allows only one such handle at a time, and the slot is
        /// reset to IntPtr.Zero after closing.
        /// </summary>
        private IntPtr remoteFileList = IntPtr.Zero;
        /// <summary>
        /// Directory entered, or created and entered, right after connecting.
        /// </summary>
        private string initialDirectory;
        
        
        /// <summary>
        /// The server's own absolute form of the initial directory, read right after entering it.
        /// It is the base for every atRoot operation and for rebuilding folder chains.
        /// </summary>
        private string rootPlanDirectory;

        private uint ERROR_VALUE;

        /// <summary>
        /// Chooses the remote working directory before a file operation. With atRoot the plan root
        /// is entered and lastDirectory is ignored. Otherwise the folder chain is rebuilt only when
        /// the file's local folder differs from lastDirectory, compared by FullName with ordinal
        /// string equality. A null lastDirectory always rebuilds. Callers handling several files
        /// from one folder pass the previous folder to skip the round trips.
        /// </summary>
        private void setPathToDirectoryOrRoot(FileInfo fileInfo, Boolean atRoot, DirectoryInfo lastDirectory)
        {
            try
            {
                if (atRoot)
                {
                    // The result is not checked, so a failed change leaves whatever directory was
                    // current.
                    SetDirectoryPath(rootPlanDirectory);
                }
                else if (lastDirectory == null || lastDirectory.FullName != fileInfo.Directory.FullName )
                {
                    // Runs only when the folder changed; getCheckSetServerPath leaves the session
                    // inside the file's mirrored folder.
                    getCheckSetServerPath(fileInfo);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Uploads localFullName under newFile's bare name into the remote folder that mirrors
        /// newFile's local folder, or into the plan root. A refused upload returns false; errors
        /// while setting the directory propagate as exceptions.
        /// </summary>
        public bool putFileDirectory(String localFullName, FileInfo newFile,Boolean atRoot, DirectoryInfo lastDirectory)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                // Must come first, because FtpPutFile resolves the bare name against the current
                // directory.
                setPathToDirectoryOrRoot(newFile, atRoot, lastDirectory);

                // Flags and context are passed as 0.
                return FtpPutFile(connectionHandle, localFullName, newFile.Name, 0, 0);

                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /*
         * e.g if file is in webFeedsMobile\Announcements, then it would resolve to 
         * four ftp set directories -> webFeedsMobile, ..., Announcements
         */
        private void getCheckSetServerPath(FileInfo newFile)
        {
            try
            {
                // Only the file's folder matters; the chain from its drive root down to that
                // folder is rebuilt on the server. Errors are reported to AppMate.HandleException
                // and then rethrown.
                DirectoryInfo subDirectory = newFile.Directory; //Announcements
                getCheckSetServerPath(subDirectory);

                
            }
            catch (Exception e)
            {
                FortitudeITUtilities.AppMate.HandleException(e);
                throw e;
            }
        }
        /*
          * e.g given subDiectory: Announcements  and its a file 
          * in webFeedsMobile\Announcements, then it would resolve to 
          * four ftp set directories -> webFeedsMobile, ..., Announcements
          */
        private void getCheckSetServerPath(DirectoryInfo subDirectory)
        {
            // Walking up stops at the directory whose Name equals the root's name. For
            // D:\webFeedsMobile\Announcements the loop collects Announcements, then
            // webFeedsMobile, then reaches D:\ and stops.
            string rootName = subDirectory.Root.Name; //D | E which will be coverted by the global of TransferManager
            ArrayList foldersToBuild = new ArrayList(); //I always go back to the root folder, 
                                           // becasue I have a fear that the path may change.. 
            while (subDirectory != null && !subDirectory.Name.Equals(rootName)) //D | E
            {
                // Names are gathered innermost first, so the list is later read backwards.
                string dir = subDirectory.Name; //Announcements
                foldersToBuild.Add(dir); 

                subDirectory = subDirectory.Parent; // webFeedMobile
            }

            // The drive root is not sent as is; TransferManager gives the name used for it on the
            // server, and that name becomes the outermost folder.
            string _rootName = TransferManager.getConvertedDriveNamePath(rootName);
           
            // Added last, so it sits at the highest index and is joined or entered first.
            foldersToBuild.Add(_rootName );

            // Reading from the highest index down joins the example into "<converted
            // drive>/webFeedsMobile/Announcements", with no leading or trailing slash.
            string fullPath = "";
            char delimeter = '/';     // ftp delimiter as opposed to '\'
            for (int i = foldersToBuild.Count - 1; i >= 0; i--)
            {
                fullPath +=  foldersToBuild[i];
                if (i != 0)
                {
                    fullPath += delimeter;
                }
            }

            // True means the chain still has to be walked folder by folder; it is cleared when the
            // session already is, or can directly get, where it needs to be.
            bool setSuccess = true;
            // May reconnect if the server does not answer, which leaves the new session at the
            // plan root.
            String currentFTPDirectory = getCurrentDirectory();
            // With a root of "/plan", the example gives "/plan/<converted
            // drive>/webFeedsMobile/Announcements", the absolute form the server would report when
            // already inside the target.
            string qualifiedRootPath = rootPlanDirectory + delimeter + fullPath; // becuase some older version do not have 
                                                          // the root directory in their transfer paths
             
            if (Regex.IsMatch(currentFTPDirectory, "^"+rootPlanDirectory+"$"))
            { //match D DVD Drive
                // At the plan root, the whole relative path is tried in one command; if every
                // folder exists this skips the walk.
                if (SetDirectoryPath(fullPath))
                {
                    setSuccess = false;
                }
            }
            else if (Regex.IsMatch(currentFTPDirectory, "^" + qualifiedRootPath + "$"))
            {
                // Already inside the target folder, so nothing is sent.
                setSuccess = false;
            }
            if (setSuccess)
            {
                // Otherwise the walk starts from the plan root, so it does not depend on where the
                // previous operation left the session.
                SetDirectoryPath(rootPlanDirectory);

                string dirNameToCreate = null;
                
                // Goes from the converted drive name (highest index) down to the innermost folder,
                // entering one level at a time.
                for (int i = foldersToBuild.Count - 1; i >= 0; i--)
                {
                    
                    dirNameToCreate = foldersToBuild[i].ToString();
                    // A failed change is read as a missing folder, which is created inside the
                    // current one and then entered.
                    if (!SetDirectoryPath(dirNameToCreate))
                    {
                        createDirectory(dirNameToCreate);
                        SetDirectoryPath(dirNameToCreate);
                    }
                }
            }
        }


        /// <summary>
        /// Returns false on failure instead of throwing. The path may be relative to the current
        /// directory or absolute in the server's form, as rootPlanDirectory is.
        /// </summary>
        public bool SetDirectoryPath(String directoryPath)
        {
            try
            {
                // Any WinINet failure shows up as the false result.
                return FtpSetCurrentDirectory(connectionHandle, directoryPath);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the byte array as the whole content of fileInfo's bare name in the chosen remote
        /// folder, straight from memory through FtpOpenFile and InternetWriteFile. Only the open is
        /// retried: a zero handle triggers a reconnect with the stored credentials and a fresh
        /// call, up to MAX_CONNECTION_ATTEMPTS. A failed reconnect, or running out of attempts,
        /// throws. The result is InternetWriteFile's success flag.
        /// </summary>
        public Boolean writeEncryptedFileDirectory(Byte[] data, FileInfo fileInfo, bool atRoot, DirectoryInfo lastDir)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                setPathToDirectoryOrRoot(fileInfo, atRoot, lastDir);

                String newFile  = fileInfo.Name;
                int dwNumberOfBytesWritten = 0;
                // Opening for write replaces the content of a file with that name in the current
                // directory, or creates it.
                remoteFileList = FtpOpenFile(connectionHandle, newFile, GENERIC_WRITE, INTERNET_FLAG_NEED_FILE, 0);

                // A handle proves the session works, so the shared counter starts again from 0.
                if (remoteFileList != IntPtr.Zero)//SUCCESSFUL CONNECTION
                {
                    CONNECTION_ATTEMPTS = 0;
                    
                }
                else
                {
                    //tell the internetConnection to create a connection if the number of atempts is not exceeded
                    if (CONNECTION_ATTEMPTS < MAX_CONNECTION_ATTEMPTS )
                    {
                        Console.WriteLine("Attempting to writeEncryptedFileDirectory reconnect : " + CONNECTION_ATTEMPTS);
                        // The count is computed before reconnecting, because
                        // createRemoteConnection reads the current directory and that read clears
                        // the counter on success.
                        int attempts = CONNECTION_ATTEMPTS + 1;
                        if (createRemoteConnection())
                        {
                            CONNECTION_ATTEMPTS = attempts; //will be reset to zero on a successful connection

                            // The new session starts at the plan root, so the folder is set again.
                            return writeEncryptedFileDirectory(data, fileInfo, atRoot, null);
                        }
                        else
                        {
                            throw new Exception("Not Connected in reconnect attempt...");
                        }
                    }
                    throw new Exception("Unable to Open FTP File. Transfer aborted...");
                }

                // The whole array goes in one call. An empty array writes nothing. A null array
                // throws here after the file is open, and the finally block still closes the
                // handle.
                Boolean success = InternetWriteFile(remoteFileList, data, data.Length,
                  ref dwNumberOfBytesWritten);



                return success;

            }
            catch (Exception ex)
            {
                //reset the conection_attempts counter
                CONNECTION_ATTEMPTS = 0;

                throw ex;
            }
            finally
            {
                // Runs on every path, including the recursive retry. The open file blocks other
                // commands on the connection, and the slot is reused by listings.
                if(remoteFileList != IntPtr.Zero)
                {
                    InternetCloseHandle(remoteFileList);
                    remoteFileList = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Reads fileInfo's bare name from the chosen remote folder into memory, chunk by chunk. A
        /// failed open throws "Not Opened" with no reconnect. A read that fails midway ends the
        /// loop, and the bytes gathered so far are returned without an error.
        /// </summary>
        public Byte[] readeEncryptedFile(FileInfo fileInfo, bool atRoot, DirectoryInfo lastDir)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                setPathToDirectoryOrRoot(fileInfo, atRoot, lastDir);

                String ftpFullName = fileInfo.Name;
                // Binary transfer keeps line endings and every byte unchanged.
                remoteFileList = FtpOpenFile(connectionHandle, ftpFullName, GENERIC_READ, INTERNET_FLAG_TRANSFER_BINARY, 0);

                if (remoteFileList == IntPtr.Zero)
                {
                    throw new Exception("Not Opened");
                }

                bool success = true;
                int dwNumberOfBytesWritten = 0;
                // The chunks are gathered in a stream whose buffer grows by doubling, so reading
                // takes time in proportion to the file's size.
                MemoryStream data = new MemoryStream();
                // Stops when a call fails or reports zero bytes, whichever comes first.
                do
                {
                    byte[] tempData = new byte[FTP_FUNCTIONS_BUFFER_SIZE];
                    success = InternetReadFile(remoteFileList, tempData, FTP_FUNCTIONS_BUFFER_SIZE, ref dwNumberOfBytesWritten);

                    // A zero-byte read is the normal end of file and adds nothing.
                    if (dwNumberOfBytesWritten != 0)
                    {
                        data.Write(tempData, 0, dwNumberOfBytesWritten);
                    }

                } while (success && dwNumberOfBytesWritten != 0);


                // Nothing read gives null.
                return data.Length != 0 ? data.ToArray() : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (remoteFileList != IntPtr.Zero)
                {
                    InternetCloseHandle(remoteFileList);
                    remoteFileList = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Deletes fileInfo's bare name in the plan root or in the mirrored folder. A null
        /// lastDirectory forces the folder chain to be rebuilt every time. Returns the server's
        /// result, false when the file is missing or the delete is refused.
        /// </summary>
        public bool deleteFileDirectory(FileInfo ftpFileFullName, bool atRoot)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                // Must precede the delete, since deleteFileAtrLocation works on a bare name.
                setPathToDirectoryOrRoot(ftpFileFullName, atRoot, null);
                string ftpfileName = ftpFileFullName.Name;

                return deleteFileAtrLocation(ftpfileName);

                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes in the current remote directory, or along a path relative to it; false means the
        /// server refused.
        /// </summary>
        public bool deleteFileAtrLocation(String fileName)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                // No directory is set here; the result depends on where the previous operation
                // left the session.
                return FtpDeleteFile(connectionHandle, fileName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Downloads newFile's bare name from the chosen remote folder to the local path localFile.
        /// Returns false when the server or the local write fails, and throws when not connected or
        /// when setting the directory fails.
        /// </summary>
        public bool getFileDirectory(string localFile, FileInfo newFile, bool atRoot, DirectoryInfo lastDirectory)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                setPathToDirectoryOrRoot(newFile, atRoot, lastDirectory);
                // fFailIfExists false replaces an existing local file; attributes, flags and
                // context are all 0.
                return FtpGetFile(connectionHandle, newFile.Name, localFile, false, 0, 0, 0);
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// Asks the server for its current directory. When the server does not answer, it
        /// reconnects and asks again, up to MAX_CONNECTION_ATTEMPTS times. It then throws, and the
        /// catch clears the counter before the exception leaves.
        /// </summary>
        private String getCurrentDirectory()
        {
            try
            {
                    // The buffer and the size both start at MAX_PATH characters.
                    StringBuilder sb = new StringBuilder(FTPMate.MAX_PATH);
                    int size = FTPMate.MAX_PATH;
                    Boolean success = FtpGetCurrentDirectory(connectionHandle, sb, ref size);
                    if (success)
                    {
                        // Clears the counter shared with writeEncryptedFileDirectory, so any
                        // successful query starts a fresh budget for both.
                        CONNECTION_ATTEMPTS = 0;

                        return sb.ToString();
                    }
                    else
                    {
                        //tell the internetConnection to create a connection if the number of atempts is not exceeded
                        if (CONNECTION_ATTEMPTS < MAX_CONNECTION_ATTEMPTS )
                        {
                            Console.WriteLine("Attempting to getCurrentDirectory reconnect : " + CONNECTION_ATTEMPTS);
                            // The count rises before reconnecting, because createRemoteConnection
                            // ends in getCurrentDirectory; a refused query there counts against
                            // the same attempts instead of reconnecting without end.
                            CONNECTION_ATTEMPTS += 1; //will be reset to zero on a successful connection
                            // createRemoteConnection itself ends by calling this method, so a
                            // failing server can nest calls here; the raised counter is what stops
                            // that.
                            if (createRemoteConnection())
                            {
                                return getCurrentDirectory();


                            }
                            else
                            {
                                throw new Exception("Unsuccesful FTP reconnect attempt...");
                            }
                        }
                        // Reached once the counter has hit MAX_CONNECTION_ATTEMPTS.
                        throw new Exception("Unable to get correct FTP directory. Transfer aborted...");
                    }    
            }
            catch (Exception e)
            {
                // Every exception, even one thrown by a nested reconnect, clears the counter, so
                // the next call from outside starts with full attempts.
                CONNECTION_ATTEMPTS = 0;
                throw e;
            }
        }

        /// <summary>
        /// Builds the mirrored folder chain for dirInfo on the server and leaves the session in its
        /// innermost folder. It returns true once the walk ends, and throws only when the walk
        /// throws.
        /// </summary>
        public bool createDirectory(DirectoryInfo dirInfo)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                // The DirectoryInfo overload walks from the local drive root, not from the plan
                // root.
                getCheckSetServerPath(dirInfo);


                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Creates one folder directly under the plan root. It returns true or throws, and never
        /// returns false. The session is left at the plan root.
        /// </summary>
        public bool createDirectoryAtRoot(String subDirectoryName)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }
                // A failed change to the root skips the create and falls through to the exception.
                if (SetDirectoryPath(rootPlanDirectory))
                {
                    if (FtpCreateDirectory(connectionHandle, subDirectoryName))
                    {
                        return true;
                    }
                }
                // Covers both a failed change to the root and a refused create, including a folder
                // that already exists.
                throw new Exception("Unable to create new directory: " + subDirectoryName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Creates a folder relative to the current remote directory. A refusal returns false; only
        /// a missing session throws.
        /// </summary>
        public bool createDirectory(String relativePath)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }

                // WinINet creates one level; intermediate folders in relativePath must already
                // exist.
                return FtpCreateDirectory(connectionHandle, relativePath);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens a new session with the given parameters, closing any session this instance had,
        /// and deletes each name relative to initialDirectory. It returns how many deletes
        /// succeeded. Failed names are appended to errorList, one per line; a null errorList simply
        /// starts from empty text. Exceptions go to AppMate.HandleException and the count so far is
        /// returned. With names a, b, c where only b fails, it returns 2 and errorList gains "b"
        /// and a line break. The session stays open afterwards.
        /// </summary>
        public int deleteRemoteFiles(string[] fileNames, string address,
            int  port, string userName, string password, string initialDirectory, ref String errorList)
        {
            int success = 0;
            try
            {
                // Stores the parameters, so later reconnects of this instance use these
                // credentials.
                if (!createRemoteConnection(address, port, userName, password, initialDirectory))
                {
                    throw new Exception("Unable to Establish FTP Connection");
                }

                //delete
                foreach (string name in fileNames)
                {
                    // Names are sent as given, resolved against the directory the new session
                    // starts in.
                    if (FtpDeleteFile(connectionHandle, name))
                    {
                        success += 1;
                    }
                    else
                    {
                        // Each failure adds its name and a line break, so the caller can show the
                        // list as text.
                        errorList += name + Environment.NewLine;
                    }
                }
                
            }
            catch (Exception e)
            {
                // A failed connection or an error during the loop is reported and not rethrown.
                FortitudeITUtilities.AppMate.HandleException(e);
            }

            // Names deleted before an exception are still counted.
            return success;
        }

        /*getFileListFromRemoteDirectory
        */
        public void getFileListFromRemoteDirectory(String directory, ref ArrayList fileList, ref ArrayList directoryList)
        {
            // Lists the entries matching the directory text. Directory names are appended to
            // directoryList and all other names to fileList; the lists are added to, never
            // cleared. No match, or a failed search, returns with the lists unchanged. Errors,
            // including not being connected, are reported to AppMate.HandleException and not
            // rethrown.
            WIN32_FIND_DATA wfd = new WIN32_FIND_DATA();

            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }
                // Frees any handle left in the shared slot, because the connection allows one open
                // search or file at a time.
                InternetCloseHandle(remoteFileList);
                // Normalises the path first: "~\webFeedsMobile\Announcements" becomes
                // "\webFeedsMobile\Announcements".
                removeRootSymbolsFromDirectory(ref directory);

                //ok this guy catches the current front object. gets the "current position" for lack
                // of a better term
                remoteFileList = FtpFindFirstFile(connectionHandle, directory, ref wfd, 0, 0);


                // A zero handle is either no match or a failed search; both return quietly.
                if (remoteFileList == IntPtr.Zero)
                {
                    Console.WriteLine("No files found  - getFileListFromRemoteDirectory: ");
                    return;
                }


                do
                {
                    string fileOrDirName = wfd.cFileName;

                    // Entries are sorted by the directory bit alone; names are added exactly as
                    // the server lists them.
                    if (isDirectory(wfd.dwFileAttributes))
                    {
                        directoryList.Add(fileOrDirName);

                    }
                    else
                    {

                        fileList.Add(fileOrDirName);
                    }
                } while (InternetFindNextFile(remoteFileList, ref wfd));

                // The session allows one find at a time, so the handle is closed once read.
                InternetCloseHandle(remoteFileList);
                remoteFileList = IntPtr.Zero;
            }
            catch (Exception e)
            {
                FortitudeITUtilities.AppMate.HandleException(e);
                return;
            }

        }


        /*
         * getFileListFromRemoteDirectory
         * returns the files in the current working directory,
         * while excluding files beginning with the exludedPrepend
         */
        public ArrayList getFileListFromRemoteDirectory(string exludedPrepend)
        {
            // Lists the plain files of the current remote directory, leaving out names that start
            // with the prefix, one or more characters not in the prefix, and the prefix again,
            // ignoring case. It returns null when nothing is found, when the search fails, or on
            // any error. It returns an empty list when only directories or excluded names exist.
            WIN32_FIND_DATA wfd = new WIN32_FIND_DATA();

            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }
                // Frees any leftover search or file handle before starting a new search on the
                // same connection.
                InternetCloseHandle(remoteFileList);

                //retreive the file handle to the first file in the working directory
                remoteFileList = FtpFindFirstFile(connectionHandle, null, ref wfd, 0, 0);

                // With prefix "#" the pattern is "^#[^#]+#": "#12#notes.txt" is left out, while
                // "#12notes.txt" and "notes.txt" are kept. The prefix is inserted as regex text
                // without escaping.
                string exludedRegEx = "^" + exludedPrepend + "[^" + exludedPrepend + "]+" + exludedPrepend; //I defined an end in case theres ever a situation where the id should show on another part of the file like end...
                // Checked after building the pattern, so an invalid pattern throws even for an
                // empty directory; that exception also ends in the null result.
                if (remoteFileList == IntPtr.Zero)
                {
                    Console.WriteLine("No files found  - getFileListFromRemoteDirectory: ");
                    return null;
                }

                // Created only once a first entry exists, so an empty result is null rather than
                // an empty list.
                ArrayList fileList = new ArrayList();
                do
                {
                    // Directories are skipped entirely and never tested against the pattern.
                    if (!isDirectory(wfd.dwFileAttributes))
                    {
                        string fileName = wfd.cFileName;
                        // Matching starts at the first character; names where the prefix appears
                        // later are kept.
                        bool matchMyPropentyRecord = Regex.IsMatch(fileName, exludedRegEx, RegexOptions.IgnoreCase);
                        if (!matchMyPropentyRecord)
                        {
                            fileList.Add(fileName);
                        }
                    }

                } while (InternetFindNextFile(remoteFileList, ref wfd));

                // The session allows one find at a time, so the handle is closed once read.
                InternetCloseHandle(remoteFileList);
                remoteFileList = IntPtr.Zero;
                return fileList;


            }
            catch (Exception e)
            {
                FortitudeITUtilities.AppMate.HandleException(e);
                return null;
            }

        }

        /// <summary>
        /// Searches the current remote directory for fileName and reports whether the server
        /// returned any entry. Directories count too, since the directory bit is not tested. A
        /// missing session, a failed search and any other error all give false.
        /// </summary>
        public Boolean checkFileExistsInCurrentRemoteDirectory(String fileName)
        {
            WIN32_FIND_DATA wfd = new WIN32_FIND_DATA();


            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }


                // Whatever directory the previous operation left current is the one searched.
                remoteFileList = FtpFindFirstFile(connectionHandle, fileName, ref wfd, 0, 0);


                // No entry and a failed search look the same here; both give false.
                if (remoteFileList == IntPtr.Zero)
                {
                    Console.WriteLine("No files found  - checkFileExistsInCurrentRemoteDirectory: ");
                    return false;
                }




                return true;


            }
            catch (Exception e)
            {
                FortitudeITUtilities.AppMate.HandleException(e);
                return false;
            }
            finally
            {
                // Runs on every path, including after an exception, and empties the shared slot
                // for the next search.
                InternetCloseHandle(remoteFileList);
                remoteFileList = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Moves to the plan root or the mirrored folder, then looks up the bare name. There is no
        /// connection check here: errors while setting the directory propagate, while errors in the
        /// lookup become false.
        /// </summary>
        public Boolean checkFileExistsInRemoteDirectory(FileInfo fileName, bool atRoot, DirectoryInfo lastDirectory)
        {
            // An unconnected session still fails safely here, because the lookup itself then
            // returns false.
            setPathToDirectoryOrRoot(fileName, atRoot, lastDirectory);
            return checkFileExistsInCurrentRemoteDirectory(fileName.Name);
        }

        /// <summary>
        /// Renames a file either in the plan root, when atRoot is true, or otherwise in whatever
        /// remote directory is current. It returns the server's result; errors are reported to
        /// AppMate.HandleException and give false.
        /// </summary>
        public bool renameFile(DirectoryInfo di, String oldFileName, String newFileName, bool atRoot)
        {
            try
            {
                if (!SESSION_ACTIVE)
                {
                    throw new Exception("Not Connected");
                }
                // Only atRoot moves the session; without it no directory is set from di.
                if (atRoot)
                {
                    SetDirectoryPath(rootPlanDirectory);
                }

                // Old and new names are resolved against the current directory, so a path in
                // newFileName can move the file.
                return FtpRenameFile(connectionHandle, oldFileName, newFileName);
            }
            catch (Exception ex)
            {
                FortitudeITUtilities.AppMate.HandleException(ex);
                return false;
            }

        }


        /// <summary>
        /// Collects diagnostics after a failed call and writes them to the console. It returns the
        /// server's last response text, which may be empty.
        /// </summary>
        public string getLastErrorDetails()
        {
            // Read first, because the next native call may overwrite the thread's last error.
            uint errorCode = GetLastError();

            int bufferLength = 512;
            int error = -1;
            StringBuilder buffer = new StringBuilder(bufferLength);
            // bufferLength starts as the 512-character capacity; error receives the Internet error
            // code of the last response.
            Boolean success = InternetGetLastResponseInfo(out error, buffer, ref bufferLength);


            Console.WriteLine("Details: " + buffer + "\terrorCode: " + error + "\tsuccess: " + success + "\tlastErrorCode" + errorCode);

            // Only the response text is returned; both codes appear on the console only.
            return buffer.ToString();
        }


       


        private Boolean isDirectory(int fileAttribute)
        {
            // Only the directory bit is tested, so a directory that also carries another
            // attribute bit is still a directory.
            return (fileAttribute & FILE_ATTRIBUTE_DIRECTORY) != 0;
        }

        /// <summary>
        /// Turns a local-style relative path into the form used for remote searches; a null path is
        /// left as is. "~\webFeedsMobile\Announcements" becomes "\webFeedsMobile\Announcements".
        /// "\webFeedsMobile" becomes "webFeedsMobile". A single "~" is kept, and "~\" becomes an
        /// empty string.
        /// </summary>
        private void removeRootSymbolsFromDirectory(ref string dir)
        {
            if (dir != null)
            {
                Console.WriteLine("pre: " + dir);

                /*remove first part*/
                if (dir.Length > 1)
                {
                    // Applies only to paths of two or more characters, and only when "~\" is at
                    // the very start.
                    dir = Regex.Replace(dir, "^~" + Regex.Escape("\\"), ""); //ripout the ~\ from the ~\webFeedsMobile\Announcements
                } 


                /*check there are more directories.*/
                if (Regex.IsMatch(dir, "^.+"+Regex.Escape("\\")+".+$", RegexOptions.IgnoreCase))
                {
                    // "^.+\\.+$" needs at least one character on each side of some backslash.
                    // "\a\b" qualifies; "\a" does not, because nothing comes before its only
                    // backslash.
                    if (!Regex.IsMatch(dir, "^" + Regex.Escape("\\")))
                    {
                        // Nested paths get a leading backslash, so the search runs from the
                        // server's root.
                        dir = "\\" + dir;
                    }// add if not exists
                }
                else //single directory
                {
                    // A single folder keeps no leading backslash and is searched relative to the
                    // current directory.
                    if (Regex.IsMatch(dir, "^" + Regex.Escape("\\"))) //starts with \webFeedsMobile
                    {
                        // Only the first leading backslash is removed.
                        dir = Regex.Replace(dir, "^" + Regex.Escape("\\"), ""); //i don't think you're allowed to place folders in the root   
                    }
                }

                Console.WriteLine("post: " + dir);
            }
            
        }

        /// <summary>
        /// Stores all connection parameters before connecting, so later reconnects reuse them. It
        /// then opens the session and returns true or throws.
        /// </summary>
        public bool createRemoteConnection(string address, int  port, string userName, string password,string initialDirectory)
        {
            try
            {
                this.initialDirectory = initialDirectory;
                this.address = address;
                this.userName = userName;
                this.password = password;
                this.port = port;


               // Throws on any failure, with the handles closed and SESSION_ACTIVE false.
               return  createRemoteConnection();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens a session from the stored parameters. It checks that a connection can be tried,
        /// opens the root and connection handles, and enters the initial directory, creating it if
        /// needed. It then records the plan root and marks the session active. Any failure closes
        /// whatever was opened and rethrows.
        /// </summary>
        private bool createRemoteConnection()
        {
            try
            {
                // The handles of a session already open are closed first, so a reconnect does not
                // leave them behind.
                closePointerHandles();
                // Clears the thread's last error, so diagnostics read after this point belong to
                // this attempt.
                SetLastError(0);
                // Any non-zero return means the machine cannot try to connect.
                int connectionUp = InternetAttemptConnect(0);
                if (connectionUp != 0)
                {
                    throw new InvalidOperationException("no internet connection");
                }
                // Direct access with no proxy and no flags; the first argument is the agent name
                // WinINet reports.
                internetHandle = InternetOpen(
                "SyncroKnight",
                INTERNET_OPEN_TYPE_DIRECT,
                null,
                null,
                0x00000000);
                if (internetHandle == IntPtr.Zero)
                {
                    throw new NullReferenceException("internetHandle == IntPtr.Zero");
                }

                // Flags 0 leaves out INTERNET_FLAG_PASSIVE, so WinINet uses active-mode data
                // connections.
                connectionHandle = InternetConnect(
                internetHandle,
                address,
                port,
                userName,
                password,
                INTERNET_SERVICE_FTP,
                0,
                0);
                if (connectionHandle == IntPtr.Zero)
                {
                    throw new NullReferenceException("connectionHandle == IntPtr.Zero");
                }

                // Enters the initial directory, or creates it (one level only) and then enters it;
                // either failure aborts the connect.
                if (!FtpSetCurrentDirectory(connectionHandle, initialDirectory)) {
                    if (!FtpCreateDirectory(connectionHandle, initialDirectory))
                    {
                        throw new InvalidOperationException("FtpSetCurrentDirectory false");
                    }
                    else
                    {
                        if (!FtpSetCurrentDirectory(connectionHandle, initialDirectory))
                        {
                            throw new InvalidOperationException("FtpSetCurrentDirectory false");
                        }
                    }
                }

                // Read after entering, so the root is the server's own absolute form of the
                // initial directory. rootPlanDirectory is used as a path and is also inserted into
                // the regex patterns in getCheckSetServerPath.
                rootPlanDirectory = getCurrentDirectory();

                // Set only after every step succeeded, so a failed connect leaves the session
                // inactive.
                SESSION_ACTIVE = true;
                return true;
            }
            catch (Exception e)
            {
                // Closes partly opened handles; closePointerHandles also clears SESSION_ACTIVE.
                closePointerHandles();
                throw e;
            }
        }

        /// <summary>
        /// Closes the handles child first (search or file, then connection, then root), and sets
        /// each field to IntPtr.Zero so a second call does nothing. SESSION_ACTIVE is cleared in
        /// finally, even when closing throws.
        /// </summary>
        private void closePointerHandles()
        {
            try
            {
                // The open file or search has to go before the connection it belongs to.
                if (remoteFileList != IntPtr.Zero)
                {
                    InternetCloseHandle(remoteFileList);
                    remoteFileList = IntPtr.Zero;
                }
                if (connectionHandle != IntPtr.Zero)
                {
                    InternetCloseHandle(connectionHandle);
                    connectionHandle = IntPtr.Zero;
                }
                // The root handle is closed last, after the connection opened from it.
                if (internetHandle != IntPtr.Zero)
                {
                    InternetCloseHandle(internetHandle);
                    internetHandle = IntPtr.Zero;
                }
            }
            catch (Exception e)
            {
                FortitudeITUtilities.AppMate.HandleException(e);
            }
            finally
            {
                // Runs even when closing a handle threw, so the object never claims a session it
                // no longer has.
                SESSION_ACTIVE = false;
            }
        }

        /// <summary>
        /// Closes the native handles now; SuppressFinalize then stops the finalizer from repeating
        /// the work.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Both the explicit path and the finalizer path close the same three native handles.
        /// isDisposed is set after the first run, so later calls do nothing.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (!this.isDisposed)
            {
                // The handles are closed without checking for IntPtr.Zero, child handles before
                // the root handle.
                InternetCloseHandle(remoteFileList);
                InternetCloseHandle(connectionHandle);
                InternetCloseHandle(internetHandle);

                remoteFileList = IntPtr.Zero;
                connectionHandle = IntPtr.Zero;
                internetHandle = IntPtr.Zero;
            }
            this.isDisposed = true;
        }
        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~FTPMate()
        {
            Dispose(false);
        }

    }
}
