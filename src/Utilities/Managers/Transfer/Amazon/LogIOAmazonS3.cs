namespace SyncroKnightApp.Utilities.Managers.Transfer.Amazon
{
    using System;
    using System.IO;
    using FortitudeITUtilities;
    using SyncroKnightApp.Utilities.DataSets;

    /// <summary>
    /// Managed Remote (S3) variant of LogIO: the log and plan lists go up to, and the remote log
    /// comes back from, the root of the user's part of the bucket.
    /// </summary>
    public class LogIOAmazonS3 : LogIO
    {
        private TransferManagerAmazonS3 transferManagerAmazonS3;

        public LogIOAmazonS3(SyncroKnightDS.SyncroKnightDataRow syncRow) : base(syncRow)
        {
            this.transferManagerAmazonS3 = new TransferManagerAmazonS3(syncRow);
        }

        public override void sendSyncroLogFile(SyncroNightFilesDS syncroKnightFileLogDS, bool clearFirst)
        {
            if (clearFirst)
            {
                this.transferManagerAmazonS3.deleteAtRoot(base.getFileLogName());
            }
            this.transferManagerAmazonS3.sendToRoot(base.getSycroLogFileFullName());
        }

        public override void sendSyncroPlanList()
        {
            this.transferManagerAmazonS3.sendToRoot(new FileInfo(NetworkMate.FullPathSyncListPlanList));
            this.transferManagerAmazonS3.sendToRoot(new FileInfo(NetworkMate.FullPathSyncListFTPList));
        }

        /// <summary>
        /// Downloads the remote log into the temp folder and returns it there; when it can't be
        /// fetched the file is absent, so the remote log loads empty.
        /// </summary>
        protected override FileInfo getSycroLogRemoteFileFullName()
        {
            FileInfo remoteLog = new FileInfo(Path.Combine(Path.GetTempPath(), base.getFileLogName()));
            try
            {
                if (remoteLog.Exists)
                {
                    remoteLog.Delete();
                }
                this.transferManagerAmazonS3.getFromRoot(base.getFileLogName(), remoteLog.FullName);
            }
            catch (Exception exception)
            {
                AppMate.HandleException(exception);
            }
            remoteLog.Refresh();
            return remoteLog;
        }
    }
}
