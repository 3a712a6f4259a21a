/*
 * Plain value structs that hold transfer results: one per file, with its info, converted name,
 * size and outcome, and one per plan, with its name, status, progress and mode, each with an error
 * message.
 */
using System;
using System.IO;

namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    public struct FTPFileInfo
    {
        string fileName;
        int fileSize;
    }

    /// <summary>
    ///		SYNC transferring error log data
    /// </summary>
    public struct SYNCResultFileData
    {
        public FileInfo transferedFile;
        public string convertedFileFullName;
        /// <summary>
        /// Kept as a long apart from transferedFile, so a size is stored even when no FileInfo is
        /// set.
        /// </summary>
        public long fileSize;
        public TransferManager.TRANSFER_RESULT transferResult;
        public string ErrorMessage;
    }

    /// <summary>
    ///		SYNC plan trasferring error log data
    /// </summary>
    public struct SYNCResultPlanData
    {
        public string FileNumOf;
        public string PlanName;
        public UI.SyncroKnight.TRANSFER_STATUS TrasnferStatus;
        public int Progress;
        public SYNCData.TRANSFER_MODE Transfer_Mode;
        public string ErrorMessage;
    }
}
