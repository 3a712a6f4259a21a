namespace SyncroKnightApp.Utilities.Managers.Transfer.Amazon
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text.RegularExpressions;
    using FortitudeITUtilities;
    using SyncroKnightApp.Utilities.DataSets;

    /// <summary>
    /// Backs up each file to the Managed Remote (S3) bucket through Amazonian, under a key made of
    /// the user's access key and the converted path, e.g. "C:\Data\a.txt" to
    /// "&lt;access key&gt;/C_/Data/a.txt", encrypted when ENCRYPT_KEY is set, and restores it from
    /// there. Nothing is sent or fetched unless Amazonian.validate() passes.
    /// </summary>
    public class TransferManagerAmazonS3 : TransferManagerBackup
    {
        private Amazonian amazonian = new Amazonian();

        public TransferManagerAmazonS3(SyncroKnightDS.SyncroKnightDataRow planRow) : base(planRow)
        {
        }

        private string NotReadyMessage
        {
            get { return "Managed Remote: " + planRow.Full_Name_To + " is not ready: the account is not activated or its subscription was refused."; }
        }

        protected override bool isDriveToReady(ref string message)
        {
            if (amazonian.validate())
            {
                return true;
            }
            if ((message != null) && (message.Length > 0))
            {
                message = message + Environment.NewLine;
            }
            planRow.SetColumnError("Drive To", NotReadyMessage);
            planRow.SetColumnError("Drive Type To", NotReadyMessage);
            message = message + NotReadyMessage;
            return false;
        }

        /// <summary>
        /// The user's part of the bucket, plus the plan's sub-directory when one is set.
        /// </summary>
        private string getKeyPrefix()
        {
            string prefix = amazonian.UserAccessKey + "/";
            if (!planRow.IsTemp_Sub_DirectoryNull())
            {
                prefix = prefix + planRow.Temp_Sub_Directory.Replace('\\', '/') + "/";
            }
            return prefix;
        }

        private string getKey(string fullName)
        {
            return getKeyPrefix() + getConvertedDriveNamePath(fullName).Replace('\\', '/');
        }

        protected override string getConvertedFullName(FileInfo foundFile)
        {
            return getKey(foundFile.FullName);
        }

        protected override string getRevertedConvertedFullName(string foundFile)
        {
            string converted = Regex.Replace(foundFile, "^" + Regex.Escape(getKeyPrefix()), "");
            return getRevertedConvertedDriveNamePath(converted.Replace('/', Path.DirectorySeparatorChar));
        }

        public override void transferFile(ref SYNCResultFileData fileResultData, FileInfo foundFile)
        {
            fileResultData.fileSize = foundFile.Length;
            if (isExcluded(foundFile))
            {
                fileResultData.transferResult = TRANSFER_RESULT.EXCLUDED;
                fileResultData.convertedFileFullName = foundFile.FullName;
                return;
            }
            string key = getConvertedFullName(foundFile);
            upload(GetFileData(foundFile), key, ENCRYPT_KEY);
            fileResultData.transferResult = TRANSFER_RESULT.TRANSFERRED;
            fileResultData.convertedFileFullName = key;
        }

        /// <summary>
        /// The keys to restore: from the plan's log when it has one, else every key the user has
        /// under the plan's source folder.
        /// </summary>
        public override ArrayList getFileListToRestore(SyncroKnightDS.SyncroKnightDataRow planRow)
        {
            ArrayList fileList = getFileListToRestoreFromLogFile(new LogIOAmazonS3(planRow));
            if (fileList != null)
            {
                return fileList;
            }
            fileList = amazonian.getUserKeys(getKey(diSYNCFrom.FullName));
            return fileList != null ? fileList : new ArrayList();
        }

        /// <summary>
        /// Restores from the key that getConvertedFullName gives, decrypted when ENCRYPT_KEY is set.
        /// </summary>
        protected override void restoreCopy(string sourceFullName, string targetFullName)
        {
            download(sourceFullName, targetFullName, ENCRYPT_KEY);
        }

        /// <summary>
        /// Sends a local file (the log or a plan list) to the root of the user's part of the
        /// bucket, unencrypted like the other destinations' copies.
        /// </summary>
        public void sendToRoot(FileInfo localFile)
        {
            checkReady();
            upload(GetFileData(localFile), amazonian.UserAccessKey + "/" + localFile.Name, null);
        }

        public void getFromRoot(string name, string localFullName)
        {
            checkReady();
            download(amazonian.UserAccessKey + "/" + name, localFullName, null);
        }

        public void deleteAtRoot(string name)
        {
            checkReady();
            amazonian.deleteFile(amazonian.UserAccessKey + "/" + name);
        }

        private void checkReady()
        {
            if (!amazonian.validate())
            {
                throw new Exception(NotReadyMessage);
            }
        }

        private void upload(byte[] data, string key, string encryptKey)
        {
            if (encryptKey != null)
            {
                data = EncryptOMatic.EncryptFile(data, encryptKey);
            }
            // Null means the bucket could not be made; other text is the service's error.
            string response = amazonian.uploadFile(data, key);
            if (response == null || response.Length > 0)
            {
                throw new Exception("File not uploaded: " + key + Environment.NewLine + response);
            }
        }

        private void download(string key, string localFullName, string encryptKey)
        {
            byte[] data = amazonian.getFile(key);
            if (encryptKey != null)
            {
                EncryptOMatic.DecryptData(data, localFullName, encryptKey);
            }
            else
            {
                WriteFileData(data, localFullName);
            }
        }
    }
}
