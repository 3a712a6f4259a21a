using System;
using System.IO;
using System.Text.RegularExpressions;
using AppSettings = SyncroKnightApp.Properties.Settings;

namespace FortitudeITUtilities
{
    /// <summary>
    /// The program's data folders and the classification of plan paths. The data folder is
    /// %SYNCROKNIGHT_DATA% when set, else ApplicationData\SyncroKnight; its sub-folders come from the
    /// Directory* settings and are made when missing. A local path's drive is the one DriveInfo gives
    /// for it: its drive letter on Windows, the mount point that holds it on Mono/Linux.
    /// Destination keys: FTP "ftp://host:port/dir" (FTPSettings.FTPAddressInitialDirectory),
    /// Managed Remote (S3) "s3://bucket[/prefix]".
    /// </summary>
    public static class NetworkMate
    {
        public static string DirectoryData
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SYNCROKNIGHT_DATA");
                if (String.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SyncroKnight");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        private static string dataSubDirectory(string name)
        {
            string dir = Path.Combine(DirectoryData, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string DirectoryListData { get { return dataSubDirectory(AppSettings.Default.DirectoryListData); } }
        public static string DirectoryTransferLogs { get { return dataSubDirectory(AppSettings.Default.DirectoryLogs); } }
        public static string DirectoryErrorLogs { get { return dataSubDirectory(AppSettings.Default.DirectoryErrorLogs); } }
        public static string DirectoryLayouts { get { return dataSubDirectory(AppSettings.Default.DirectoryLayout); } }

        public static string FullPathSyncListPlanList { get { return Path.Combine(DirectoryListData, AppSettings.Default.SyncListName); } }
        public static string FullPathSyncListFTPList { get { return Path.Combine(DirectoryListData, AppSettings.Default.SyncListFTPSettingsName); } }
        public static string AmazonS3CredentialsFile { get { return Path.Combine(DirectoryData, AppSettings.Default.AmazonS3CredentialsFile); } }

        /// <summary>
        /// Makes the folder of file, or file itself when isDirectory.
        /// </summary>
        public static void checkCreateDirectory(FileInfo file, bool isDirectory)
        {
            Directory.CreateDirectory(isDirectory ? file.FullName : file.DirectoryName);
        }

        /// <summary>
        /// UNC path, e.g. \\server\share\dir (//server/share/dir on this platform too).
        /// </summary>
        public static bool isNetworkPath(string fullName)
        {
            return fullName != null && (fullName.StartsWith(@"\\") || fullName.StartsWith("//"));
        }

        public static bool isInternetPath(string fullName)
        {
            return fullName != null && Regex.IsMatch(fullName, "^ftp://", RegexOptions.IgnoreCase);
        }

        public static bool isManagedRemotePath(string fullName)
        {
            return fullName != null && Regex.IsMatch(fullName, "^s3://", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// \\server\share of a UNC path.
        /// </summary>
        private static string getNetworkShare(string fullName)
        {
            string[] parts = fullName.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            return fullName.Substring(0, 2) + String.Join(fullName.Substring(0, 1), parts, 0, Math.Min(2, parts.Length));
        }

        /// <summary>
        /// Remote destinations count as ready here; their own transfer managers check the connection.
        /// </summary>
        public static bool isDriveReady(string fullName)
        {
            if (isInternetPath(fullName) || isManagedRemotePath(fullName))
            {
                return true;
            }
            if (isNetworkPath(fullName))
            {
                return Directory.Exists(getNetworkShare(fullName));
            }
            return new DriveInfo(fullName).IsReady;
        }

        /// <summary>
        /// The label of the drive that holds fullName, usable as a file-name prefix or folder name.
        /// Mono reports a mount point as its label, so its last segment is taken (/media/u/CAM01 gives
        /// CAM01). Null when the drive is not ready or fullName is not local.
        /// </summary>
        public static string getVolumeLabel(string fullName)
        {
            if (isInternetPath(fullName) || isManagedRemotePath(fullName) || isNetworkPath(fullName))
            {
                return null;
            }
            DriveInfo drive = new DriveInfo(fullName);
            if (!drive.IsReady)
            {
                return null;
            }
            string label = drive.VolumeLabel;
            return label.IndexOf('/') < 0 ? label : Path.GetFileName(label.TrimEnd('/'));
        }

        /// <summary>
        /// Returns the DriveType name of the drive holding dirInfo and sets drive (its root) and ready.
        /// The drive's label replaces volumeLabel for a new or edited plan, or when none is kept yet.
        /// </summary>
        public static string getDriveInfoType(DirectoryInfo dirInfo, ref bool ready, ref string volumeLabel, ref string drive, bool newEdit)
        {
            DriveInfo driveInfo = new DriveInfo(dirInfo.FullName);
            drive = driveInfo.Name;
            ready = driveInfo.IsReady;
            if (ready && (newEdit || volumeLabel == null))
            {
                volumeLabel = driveInfo.VolumeLabel;
            }
            // Mono's label is the mount point: a kept one deeper than the drive found is the plan's drive, now gone.
            if (!newEdit && volumeLabel != null && volumeLabel.Length > drive.Length && Path.IsPathRooted(volumeLabel)
                && (dirInfo.FullName + "/").StartsWith(volumeLabel.TrimEnd('/') + "/"))
            {
                drive = volumeLabel;
                ready = false;
            }
            return driveInfo.DriveType.ToString();
        }

        /// <summary>
        /// Fallback drive type when the drive lookup failed: Network or Remote when the path says so,
        /// NoRootDirectory otherwise (also for a null dirInfo).
        /// </summary>
        public static void getNetworFTP(DirectoryInfo dirInfo, ref string driveType)
        {
            string fullName = (dirInfo == null) ? null : dirInfo.FullName;
            if (isNetworkPath(fullName))
            {
                driveType = DriveType.Network.ToString();
            }
            else if (isInternetPath(fullName))
            {
                driveType = "Remote";
            }
            else
            {
                driveType = DriveType.NoRootDirectory.ToString();
            }
        }

        /// <summary>
        /// Tooltip text for a plan side, always starting with "Drive is".
        /// </summary>
        public static string getDriveInfo(string fullName, string drive)
        {
            if (isInternetPath(fullName))
            {
                return "Drive is Remote (FTP): " + fullName;
            }
            if (isManagedRemotePath(fullName))
            {
                return "Drive is Managed Remote (Amazon S3): " + fullName;
            }
            if (isNetworkPath(fullName))
            {
                string share = getNetworkShare(fullName);
                return "Drive is Network " + share + (Directory.Exists(share) ? ", ready" : ", not ready");
            }
            DriveInfo driveInfo = new DriveInfo(String.IsNullOrEmpty(drive) ? fullName : drive);
            if (!driveInfo.IsReady)
            {
                return "Drive is not ready: " + driveInfo.Name + " (" + driveInfo.DriveType + ")";
            }
            const double GB = 1024.0 * 1024.0 * 1024.0;
            return String.Format("Drive is ready: {0} ({1}, {2}){3}Label: {4}{3}Free: {5:N1} GB of {6:N1} GB",
                driveInfo.Name, driveInfo.DriveType, driveInfo.DriveFormat, Environment.NewLine,
                driveInfo.VolumeLabel, driveInfo.AvailableFreeSpace / GB, driveInfo.TotalSize / GB);
        }
    }
}
