/*
 * LogIO variant that moves the remote log and plan lists through its own TransferManagerFTP; these
 * overrides do not use the base Backup manager. Remote reads fetch the log onto the local log path
 * and return that local file, so loadSycroLogFile in REMOTE mode reads the local copy.
 */
namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    using FortitudeITUtilities;
    using SyncroKnightApp.Utilities.DataSets;
    using static SyncroKnightApp.Utilities.DataSets.SyncroKnightDS;
    using System.IO;

    public class LogIOFTP : LogIO
    {
        private TransferManagerFTP transferManagerFTP;

        public LogIOFTP(SyncroKnightDataRow syncRow, SyncroKnightFTPDS.FTP_SettingsRow FtpSettingsRow) : base(syncRow)
        {
            this.transferManagerFTP = new TransferManagerFTP(syncRow, FtpSettingsRow);
        }

        public override void sendSyncroLogFile(SyncroNightFilesDS syncroKnightFileLogDS, bool clearFirst)
        {
            if (clearFirst)
            {
                // With clearFirst the remote log is deleted over FTP before the local log is sent.
                this.transferManagerFTP.deleteFTPFile(base.getSycroLogFileFullName(), true);
            }
            // Sends the local log file rather than the dataset, so saveLogFiles must have written
            // it first.
            this.transferManagerFTP.copyToFileDirectory(base.getSycroLogFileFullName().FullName, base.getSycroLogFileFullName(), true);
        }

        public override void sendSyncroPlanList()
        {
            FileInfo fiFrom = new FileInfo(NetworkMate.FullPathSyncListPlanList);
            FileInfo fileDirectoryFullName = new FileInfo(NetworkMate.FullPathSyncListFTPList);
            this.transferManagerFTP.copyToFileDirectory(fiFrom.FullName, fiFrom, true);
            this.transferManagerFTP.copyToFileDirectory(fileDirectoryFullName.FullName, fileDirectoryFullName, true);
        }

        protected override FileInfo getSycroLogRemoteFileFullName()
        {
            string fileLogName = base.getFileLogName();
            string fullName = base.getSycroLogFileFullName().FullName;
            // Fetches into the local log path through copyFrom before returning that path, so the
            // local file is replaced by the fetched copy.
            this.transferManagerFTP.copyFrom(base.getSycroLogFileFullName().FullName, base.getSycroLogFileFullName(), true);
            return base.getSycroLogFileFullName();
        }
    }
}
